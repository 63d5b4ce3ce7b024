/*
 * Maps a level-number string to a row of seven boxed ints, built once by the static constructor,
 * and getRow wraps the matching row in an Item whose properties unbox each column by position. For
 * example, getRow("3") returns an Item with Level 11 and Gain_5 through Gain_200 of 2, 3, 5, 8,
 * 10.
 */
using System.Collections.Generic;

public static class DB_achievementAwards
{
    public static Dictionary<string, object[]> data;
    /// <summary>
    /// Returns null for any key not added below, such as "0", "16" or "01", so callers must check
    /// before reading properties; a null key makes TryGetValue throw.
    /// </summary>
    public static Item getRow(string key)
    {
        object[] value = null;
        data.TryGetValue(key, out value);
        if (value == null) return null;
        return new Item(value);
    }

    static DB_achievementAwards()
    {
        var d = new Dictionary<string, object[]>();
        d.Add("1", new object[] { 1, 4, 1, 0, 0, 0, 0,  });
        d.Add("2", new object[] { 2, 7, 2, 3, 5, 8, 10,  });
        d.Add("3", new object[] { 3, 11, 2, 3, 5, 8, 10,  });
        d.Add("4", new object[] { 4, 15, 3, 5, 8, 15, 15,  });
        d.Add("5", new object[] { 5, 19, 3, 5, 8, 15, 20,  });
        d.Add("6", new object[] { 6, 23, 5, 8, 10, 15, 20,  });
        d.Add("7", new object[] { 7, 27, 5, 8, 10, 15, 20,  });
        d.Add("8", new object[] { 8, 31, 5, 8, 15, 20, 20,  });
        d.Add("9", new object[] { 9, 35, 5, 8, 15, 20, 20,  });
        d.Add("10", new object[] { 10, 39, 10, 15, 20, 20, 20,  });
        d.Add("11", new object[] { 11, 43, 10, 15, 20, 20, 20,  });
        d.Add("12", new object[] { 12, 47, 15, 20, 20, 20, 20,  });
        d.Add("13", new object[] { 13, 51, 15, 20, 20, 20, 0,  });
        d.Add("14", new object[] { 14, 55, 20, 20, 20, 0, 0,  });
        d.Add("15", new object[] { 15, 59, 20, 20, 0, 0, 0,  });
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
        /// Each getter unboxes with (int), so a column holding anything but a boxed int throws
        /// InvalidCastException on read.
        /// </summary>
        public int id { get { return (int)data[0]; } }
        public int Level { get { return (int)data[1]; } }
        public int Gain_5 { get { return (int)data[2]; } }
        public int Gain_20 { get { return (int)data[3]; } }
        public int Gain_50 { get { return (int)data[4]; } }
        public int Gain_100 { get { return (int)data[5]; } }
        public int Gain_200 { get { return (int)data[6]; } }
    }
}
