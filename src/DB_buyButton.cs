/*
 * Maps each level from 1 to 60 to a single button number, built once in the static constructor and
 * read through getRow. getRow wraps the stored row in an Item exposing Level and button as ints.
 * Lookups go by exact string key, and every Item for a key shares that key's array.
 */
using System.Collections.Generic;

public static class DB_buyButton
{
    public static Dictionary<string, object[]> data;
    /// <summary>
    /// Returns null for keys outside "1"–"60" (for example "0" or "61"), so callers must null-check
    /// before reading button; a null key throws ArgumentNullException.
    /// </summary>
    public static Item getRow(string key)
    {
        object[] value = null;
        data.TryGetValue(key, out value);
        if (value == null) return null;
        return new Item(value);
    }

    static DB_buyButton()
    {
        var d = new Dictionary<string, object[]>();
        // button never decreases as level rises and never exceeds it: it is 1 for levels 1–4, then
        // 2, 3, 4 and 5 for each following pair of levels.
        d.Add("1", new object[] { 1, 1,  });
        d.Add("2", new object[] { 2, 1,  });
        d.Add("3", new object[] { 3, 1,  });
        d.Add("4", new object[] { 4, 1,  });
        d.Add("5", new object[] { 5, 2,  });
        d.Add("6", new object[] { 6, 2,  });
        d.Add("7", new object[] { 7, 3,  });
        d.Add("8", new object[] { 8, 3,  });
        d.Add("9", new object[] { 9, 4,  });
        d.Add("10", new object[] { 10, 4,  });
        d.Add("11", new object[] { 11, 5,  });
        d.Add("12", new object[] { 12, 5,  });
        // From level 13 on, button equals Level minus 7: level 13 gives 6 and level 60 gives 53.
        d.Add("13", new object[] { 13, 6,  });
        d.Add("14", new object[] { 14, 7,  });
        d.Add("15", new object[] { 15, 8,  });
        d.Add("16", new object[] { 16, 9,  });
        d.Add("17", new object[] { 17, 10,  });
        d.Add("18", new object[] { 18, 11,  });
        d.Add("19", new object[] { 19, 12,  });
        d.Add("20", new object[] { 20, 13,  });
        d.Add("21", new object[] { 21, 14,  });
        d.Add("22", new object[] { 22, 15,  });
        d.Add("23", new object[] { 23, 16,  });
        d.Add("24", new object[] { 24, 17,  });
        d.Add("25", new object[] { 25, 18,  });
        d.Add("26", new object[] { 26, 19,  });
        d.Add("27", new object[] { 27, 20,  });
        d.Add("28", new object[] { 28, 21,  });
        d.Add("29", new object[] { 29, 22,  });
        d.Add("30", new object[] { 30, 23,  });
        d.Add("31", new object[] { 31, 24,  });
        d.Add("32", new object[] { 32, 25,  });
        d.Add("33", new object[] { 33, 26,  });
        d.Add("34", new object[] { 34, 27,  });
        d.Add("35", new object[] { 35, 28,  });
        d.Add("36", new object[] { 36, 29,  });
        d.Add("37", new object[] { 37, 30,  });
        d.Add("38", new object[] { 38, 31,  });
        d.Add("39", new object[] { 39, 32,  });
        d.Add("40", new object[] { 40, 33,  });
        d.Add("41", new object[] { 41, 34,  });
        d.Add("42", new object[] { 42, 35,  });
        d.Add("43", new object[] { 43, 36,  });
        d.Add("44", new object[] { 44, 37,  });
        d.Add("45", new object[] { 45, 38,  });
        d.Add("46", new object[] { 46, 39,  });
        d.Add("47", new object[] { 47, 40,  });
        d.Add("48", new object[] { 48, 41,  });
        d.Add("49", new object[] { 49, 42,  });
        d.Add("50", new object[] { 50, 43,  });
        d.Add("51", new object[] { 51, 44,  });
        d.Add("52", new object[] { 52, 45,  });
        d.Add("53", new object[] { 53, 46,  });
        d.Add("54", new object[] { 54, 47,  });
        d.Add("55", new object[] { 55, 48,  });
        d.Add("56", new object[] { 56, 49,  });
        d.Add("57", new object[] { 57, 50,  });
        d.Add("58", new object[] { 58, 51,  });
        d.Add("59", new object[] { 59, 52,  });
        d.Add("60", new object[] { 60, 53,  });
        // A duplicate key among the Add calls above would throw and fail the type initializer, so
        // every later use of DB_buyButton would throw TypeInitializationException.
        data = d;
    }



    public class Item
    {
        public object[] data;
        public Item(object[] data)
        {
            this.data = data;
        }
        public int Level { get { return (int)data[0]; } }
        /// <summary>
        /// Unboxes column 1 with (int); the column holds boxed ints in every row.
        /// </summary>
        public int button { get { return (int)data[1]; } }
    }
}
