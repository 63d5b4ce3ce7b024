/*
 * Holds two plant numbers for each level from 1 to 60, read by string key through getRow and
 * exposed as ints by Item. The static constructor fills the dictionary once before first use. Each
 * getRow call then wraps the stored array itself, so writes to Item.data change the shared table
 * for later callers.
 */
using System.Collections.Generic;

public static class DB_airdrop
{
    public static Dictionary<string, object[]> data;
    /// <summary>
    /// Returns null when the key is absent (for example "61"); keys match exactly, so "1" finds a
    /// row but "01" does not.
    /// </summary>
    public static Item getRow(string key)
    {
        object[] value = null;
        data.TryGetValue(key, out value);
        if (value == null) return null;
        return new Item(value);
    }

    static DB_airdrop()
    {
        var d = new Dictionary<string, object[]>();
        // Through level 15 Plant1 climbs slowly: 1 for levels 1–5, 2 for 6–7, 3 for 8–10, 4 for
        // 11–13 and 5 for 14–15.
        d.Add("1", new object[] { 1, 1, 0,  });
        d.Add("2", new object[] { 2, 1, 0,  });
        d.Add("3", new object[] { 3, 1, 0,  });
        // Plant2 is 0 in every row except levels 4 and 5 (2), 10 (4), 13 (5) and 15 (6).
        d.Add("4", new object[] { 4, 1, 2,  });
        d.Add("5", new object[] { 5, 1, 2,  });
        d.Add("6", new object[] { 6, 2, 0,  });
        d.Add("7", new object[] { 7, 2, 0,  });
        d.Add("8", new object[] { 8, 3, 0,  });
        d.Add("9", new object[] { 9, 3, 0,  });
        d.Add("10", new object[] { 10, 3, 4,  });
        d.Add("11", new object[] { 11, 4, 0,  });
        d.Add("12", new object[] { 12, 4, 0,  });
        d.Add("13", new object[] { 13, 4, 5,  });
        d.Add("14", new object[] { 14, 5, 0,  });
        d.Add("15", new object[] { 15, 5, 6,  });
        // From level 16 onward Plant1 equals Level minus 10: level 16 gives 6 and level 60 gives
        // 50.
        d.Add("16", new object[] { 16, 6, 0,  });
        d.Add("17", new object[] { 17, 7, 0,  });
        d.Add("18", new object[] { 18, 8, 0,  });
        d.Add("19", new object[] { 19, 9, 0,  });
        d.Add("20", new object[] { 20, 10, 0,  });
        d.Add("21", new object[] { 21, 11, 0,  });
        d.Add("22", new object[] { 22, 12, 0,  });
        d.Add("23", new object[] { 23, 13, 0,  });
        d.Add("24", new object[] { 24, 14, 0,  });
        d.Add("25", new object[] { 25, 15, 0,  });
        d.Add("26", new object[] { 26, 16, 0,  });
        d.Add("27", new object[] { 27, 17, 0,  });
        d.Add("28", new object[] { 28, 18, 0,  });
        d.Add("29", new object[] { 29, 19, 0,  });
        d.Add("30", new object[] { 30, 20, 0,  });
        d.Add("31", new object[] { 31, 21, 0,  });
        d.Add("32", new object[] { 32, 22, 0,  });
        d.Add("33", new object[] { 33, 23, 0,  });
        d.Add("34", new object[] { 34, 24, 0,  });
        d.Add("35", new object[] { 35, 25, 0,  });
        d.Add("36", new object[] { 36, 26, 0,  });
        d.Add("37", new object[] { 37, 27, 0,  });
        d.Add("38", new object[] { 38, 28, 0,  });
        d.Add("39", new object[] { 39, 29, 0,  });
        d.Add("40", new object[] { 40, 30, 0,  });
        d.Add("41", new object[] { 41, 31, 0,  });
        d.Add("42", new object[] { 42, 32, 0,  });
        d.Add("43", new object[] { 43, 33, 0,  });
        d.Add("44", new object[] { 44, 34, 0,  });
        d.Add("45", new object[] { 45, 35, 0,  });
        d.Add("46", new object[] { 46, 36, 0,  });
        d.Add("47", new object[] { 47, 37, 0,  });
        d.Add("48", new object[] { 48, 38, 0,  });
        d.Add("49", new object[] { 49, 39, 0,  });
        d.Add("50", new object[] { 50, 40, 0,  });
        d.Add("51", new object[] { 51, 41, 0,  });
        d.Add("52", new object[] { 52, 42, 0,  });
        d.Add("53", new object[] { 53, 43, 0,  });
        d.Add("54", new object[] { 54, 44, 0,  });
        d.Add("55", new object[] { 55, 45, 0,  });
        d.Add("56", new object[] { 56, 46, 0,  });
        d.Add("57", new object[] { 57, 47, 0,  });
        d.Add("58", new object[] { 58, 48, 0,  });
        d.Add("59", new object[] { 59, 49, 0,  });
        d.Add("60", new object[] { 60, 50, 0,  });
        // Assigned only after all Add calls succeed; a duplicate key would make Add throw, the
        // type initializer would fail, and every later use of DB_airdrop would throw
        // TypeInitializationException.
        data = d;
    }



    public class Item
    {
        public object[] data;
        public Item(object[] data)
        {
            this.data = data;
        }
        /// <summary>
        /// Column 0 repeats the dictionary key as an int, so getRow("12").Level is 12.
        /// </summary>
        public int Level { get { return (int)data[0]; } }
        public int Plant1 { get { return (int)data[1]; } }
        public int Plant2 { get { return (int)data[2]; } }
    }
}
