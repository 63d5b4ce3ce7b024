/*
 * Holds a fixed table keyed by the decimal string of a level, filled once by the static
 * constructor. getRow finds a row and wraps it in an Item that unboxes the two int columns by
 * position.
 */
using System.Collections.Generic;

public static class DB_levelupGem
{
    public static Dictionary<string, object[]> data;

    public class Item
    {
        public object[] data;

        public Item(object[] data)
        {
            this.data = data;
        }

        public int level
        {
            get
            {
                return (int)data[0];
            }
        }

        public int gem
        {
            get
            {
                return (int)data[1];
            }
        }
    }

    /// <summary>
    /// Only the listed levels have rows, so getRow("4") or getRow("03") returns null rather than
    /// the nearest entry, and callers must handle null.
    /// </summary>
    public static Item getRow(string key)
    {
        object[] item = null;
        data.TryGetValue(key, out item);
        if(item == null)
        {
            return null;
        }

        return new Item(item);
    }


static DB_levelupGem()
{
var temp = new Dictionary<string, object[]>();
// The second column steps through 3, 5, 8 and 10 across the ranges 3–11, 14–29, 31–45 and 47–59.
// From 19 up, only odd levels appear.
temp.Add("3", new object[]{3,3});
temp.Add("5", new object[]{5,3});
temp.Add("8", new object[]{8,3});
temp.Add("11", new object[]{11,3});
temp.Add("14", new object[]{14,5});
temp.Add("17", new object[]{17,5});
temp.Add("19", new object[]{19,5});
temp.Add("21", new object[]{21,5});
temp.Add("23", new object[]{23,5});
temp.Add("25", new object[]{25,5});
temp.Add("27", new object[]{27,5});
temp.Add("29", new object[]{29,5});
temp.Add("31", new object[]{31,8});
temp.Add("33", new object[]{33,8});
temp.Add("35", new object[]{35,8});
temp.Add("37", new object[]{37,8});
temp.Add("39", new object[]{39,8});
temp.Add("41", new object[]{41,8});
temp.Add("43", new object[]{43,8});
temp.Add("45", new object[]{45,8});
temp.Add("47", new object[]{47,10});
temp.Add("49", new object[]{49,10});
temp.Add("51", new object[]{51,10});
temp.Add("53", new object[]{53,10});
temp.Add("55", new object[]{55,10});
temp.Add("57", new object[]{57,10});
temp.Add("59", new object[]{59,10});
data = temp;
}
}
