/*
 * Holds a fixed six-row table filled by the static constructor. getRow looks up a string key and
 * wraps the matching object array in an Item, whose properties unbox its columns by position.
 */
using System.Collections.Generic;

public static class DB_invite
{
    public static Dictionary<string, object[]> data;

    public class Item
    {
        public object[] data;

        public Item(object[] data)
        {
            this.data = data;
        }

        public int id
        {
            get
            {
                return (int)data[0];
            }
        }

        public int invitePeople
        {
            get
            {
                return (int)data[1];
            }
        }

        public int gem
        {
            get
            {
                return (int)data[2];
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown key such as "7", while a null key makes TryGetValue throw
    /// ArgumentNullException.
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


static DB_invite()
{
var temp = new Dictionary<string, object[]>();
temp.Add("1", new object[]{1,1,5});
temp.Add("2", new object[]{2,2,8});
temp.Add("3", new object[]{3,3,10});
temp.Add("4", new object[]{4,5,25});
temp.Add("5", new object[]{5,8,45});
temp.Add("6", new object[]{6,12,60});
data = temp;
}
}
