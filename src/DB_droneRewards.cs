/*
 * Maps each level from 1 to 60 to one drone number. The static constructor fills the dictionary
 * once, and getRow finds a row by its exact string key and wraps the shared array in an Item whose
 * Level and Drone properties unbox its two ints.
 */
using System.Collections.Generic;

public static class DB_droneRewards
{
    public static Dictionary<string, object[]> data;
    /// <summary>
    /// Returns null for any key not added below, such as "61" or "01"; a null key makes TryGetValue
    /// throw ArgumentNullException.
    /// </summary>
    public static Item getRow(string key)
    {
        object[] value = null;
        data.TryGetValue(key, out value);
        if (value == null) return null;
        return new Item(value);
    }

    static DB_droneRewards()
    {
        var d = new Dictionary<string, object[]>();
        // Drone is 1 for levels 1–3, 2 at level 4, 3 for levels 5–7 and 4 for levels 8–10, then
        // rises by one every two levels up to level 16 (value 7).
        d.Add("1", new object[] { 1, 1,  });
        d.Add("2", new object[] { 2, 1,  });
        d.Add("3", new object[] { 3, 1,  });
        d.Add("4", new object[] { 4, 2,  });
        d.Add("5", new object[] { 5, 3,  });
        d.Add("6", new object[] { 6, 3,  });
        d.Add("7", new object[] { 7, 3,  });
        d.Add("8", new object[] { 8, 4,  });
        d.Add("9", new object[] { 9, 4,  });
        d.Add("10", new object[] { 10, 4,  });
        d.Add("11", new object[] { 11, 5,  });
        d.Add("12", new object[] { 12, 5,  });
        d.Add("13", new object[] { 13, 6,  });
        d.Add("14", new object[] { 14, 6,  });
        d.Add("15", new object[] { 15, 7,  });
        d.Add("16", new object[] { 16, 7,  });
        d.Add("17", new object[] { 17, 8,  });
        // From level 17 to 25 Drone is Level minus 9 (17 gives 8 and 25 gives 16).
        d.Add("18", new object[] { 18, 9,  });
        d.Add("19", new object[] { 19, 10,  });
        d.Add("20", new object[] { 20, 11,  });
        d.Add("21", new object[] { 21, 12,  });
        d.Add("22", new object[] { 22, 13,  });
        d.Add("23", new object[] { 23, 14,  });
        d.Add("24", new object[] { 24, 15,  });
        d.Add("25", new object[] { 25, 16,  });
        // Level 26 repeats 16, so from here on Drone is Level minus 10, ending at 50 for level 60.
        d.Add("26", new object[] { 26, 16,  });
        d.Add("27", new object[] { 27, 17,  });
        d.Add("28", new object[] { 28, 18,  });
        d.Add("29", new object[] { 29, 19,  });
        d.Add("30", new object[] { 30, 20,  });
        d.Add("31", new object[] { 31, 21,  });
        d.Add("32", new object[] { 32, 22,  });
        d.Add("33", new object[] { 33, 23,  });
        d.Add("34", new object[] { 34, 24,  });
        d.Add("35", new object[] { 35, 25,  });
        d.Add("36", new object[] { 36, 26,  });
        d.Add("37", new object[] { 37, 27,  });
        d.Add("38", new object[] { 38, 28,  });
        d.Add("39", new object[] { 39, 29,  });
        d.Add("40", new object[] { 40, 30,  });
        d.Add("41", new object[] { 41, 31,  });
        d.Add("42", new object[] { 42, 32,  });
        d.Add("43", new object[] { 43, 33,  });
        d.Add("44", new object[] { 44, 34,  });
        d.Add("45", new object[] { 45, 35,  });
        d.Add("46", new object[] { 46, 36,  });
        d.Add("47", new object[] { 47, 37,  });
        d.Add("48", new object[] { 48, 38,  });
        d.Add("49", new object[] { 49, 39,  });
        d.Add("50", new object[] { 50, 40,  });
        d.Add("51", new object[] { 51, 41,  });
        d.Add("52", new object[] { 52, 42,  });
        d.Add("53", new object[] { 53, 43,  });
        d.Add("54", new object[] { 54, 44,  });
        d.Add("55", new object[] { 55, 45,  });
        d.Add("56", new object[] { 56, 46,  });
        d.Add("57", new object[] { 57, 47,  });
        d.Add("58", new object[] { 58, 48,  });
        d.Add("59", new object[] { 59, 49,  });
        d.Add("60", new object[] { 60, 50,  });
        // Published after all 60 rows are added; a duplicate key above would throw and leave
        // DB_droneRewards unusable, with each later access throwing TypeInitializationException.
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
        /// Unboxes column 1; the value never decreases as Level rises.
        /// </summary>
        public int Drone { get { return (int)data[1]; } }
    }
}
