/*
 * Stores stats for 120 animals keyed by id strings "1"–"60" and "101"–"160". Each row is an
 * eight-element object array mixing ints, digit strings, a float and names. The static constructor
 * builds the dictionary once, and getRow looks a key up and wraps the row in an Item whose
 * properties cast each column to its fixed type. Rows 101–160 reuse the width, height, prefab and
 * audio of rows 1–60 in the same order (row 100 + n matches row n) but carry their own hp, spd and
 * money values.
 */
using System.Collections.Generic;

public static class DB_animal
{
    /// <summary>
    /// Shared and publicly writable: replacing it or editing its arrays changes what every later
    /// getRow returns.
    /// </summary>
    public static Dictionary<string, object[]> data;
    /// <summary>
    /// Returns null for ids outside the two ranges, such as "61" or "100", so callers must
    /// null-check; the lookup is an exact string match, and a null key throws
    /// ArgumentNullException.
    /// </summary>
    public static Item getRow(string key)
    {
        object[] value = null;
        data.TryGetValue(key, out value);
        if (value == null) return null;
        // Each call builds a new Item around the same stored array, so two Items for one key share
        // data.
        return new Item(value);
    }

    /// <summary>
    /// Runs once before the first access to data or getRow; Dictionary.Add throws on a repeated
    /// key, which would fail the type initializer and make every later use of DB_animal throw
    /// TypeInitializationException.
    /// </summary>
    static DB_animal()
    {
        var d = new Dictionary<string, object[]>();
        // Column order is id, hp, spd, money, width, height, prefab, audio, and the trailing comma
        // adds no ninth element. hp and money are decimal digit strings because later rows outgrow
        // every built-in integer type.
        d.Add("1", new object[] { 1, "57", 0.862529f, "137", 163, 108, "LaoShu", "rat", });
        d.Add("2", new object[] { 2, "163", 0.90565544f, "170", 107, 91, "MuJi", "chicken", });
        d.Add("3", new object[] { 3, "413", 0.9509382f, "432", 100, 148, "TuZi", "", });
        // Audio names repeat across animals: rat serves rows 1, 4 and 15, and cow serves rows 10,
        // 20 and 29.
        d.Add("4", new object[] { 4, "705", 0.99848515f, "736", 96, 129, "ZhuShu", "rat", });
        d.Add("5", new object[] { 5, "1166", 1.0484093f, "1218", 156, 100, "E", "goose", });
        d.Add("6", new object[] { 6, "1636", 1.1008298f, "1709", 112, 102, "GongJi", "rooster", });
        d.Add("7", new object[] { 7, "2470", 1.1558714f, "2580", 115, 148, "YaZi", "duck", });
        d.Add("8", new object[] { 8, "3657", 1.2136649f, "3820", 128, 158, "YangTuo", "alpaca", });
        // From row 2 on, hp grows roughly 2.2 times per row (row 9 has 8104 and row 10 has 17947).
        // money stays about 4.5% above hp (17947 gives 18751).
        d.Add("9", new object[] { 9, "8104", 1.2743481f, "8467", 190, 126, "HuaZhu", "pig_1", });
        d.Add("10", new object[] { 10, "17947", 1.3380656f, "18751", 204, 151, "NaiNiu", "cow", });
        d.Add("11", new object[] { 11, "39752", 1.4049689f, "41533", 150, 151, "ShanYang", "goat", });
        d.Add("12", new object[] { 12, "88056", 1.4752173f, "92000", 148, 114, "Zhu_YiFu", "pig_1", });
        d.Add("13", new object[] { 13, "195038", 1.5489782f, "203774", 146, 103, "MianYang", "sheep", });
        d.Add("14", new object[] { 14, "419648", 1.5799577f, "438444", 116, 82, "Mao1", "cat", });
        d.Add("15", new object[] { 15, "902906", 1.6115569f, "943347", 124, 112, "TuBoShu", "rat", });
        d.Add("16", new object[] { 16, "1942629", 1.643788f, "2029640", 165, 120, "Gou1", "dog", });
        d.Add("17", new object[] { 17, "4179527", 1.6766638f, "4366728", 156, 139, "YeZhu", "pig_wild", });
        d.Add("18", new object[] { 18, "8991989", 1.7101971f, "9394740", 122, 200, "TuZi2", "", });
        d.Add("19", new object[] { 19, "19345313", 1.744401f, "20211789", 109, 171, "Lu", "deer", });
        // Row 20 uses a different prefab from row 10 but the same cow audio, so audio alone does
        // not identify the animal.
        d.Add("20", new object[] { 20, "41618614", 1.779289f, "43482712", 203, 122, "Niu", "cow", });
        d.Add("21", new object[] { 21, "89534672", 1.8148748f, "93544930", 151, 99, "Mao2", "cat", });
        d.Add("22", new object[] { 22, "192613493", 1.8511723f, "201240651", 91, 124, "HuangShuLang", "", });
        d.Add("23", new object[] { 23, "414356456", 1.8881958f, "432915482", 118, 94, "WoNiu", "", });
        // spd rises from 0.862529 at row 1 to 1.9259597 here at row 24 and keeps that value
        // through row 60.
        d.Add("24", new object[] { 24, "891360763", 1.9259597f, "931284812", 97, 124, "YeYa", "duck", });
        // Row 25 is the last in this block whose hp and money fit in an int (2003336903 is below
        // 2147483647). From row 26, with 4124664141, int.Parse would overflow.
        d.Add("25", new object[] { 25, "1917454133", 1.9259597f, "2003336903", 181, 143, "Gou2", "dog", });
        d.Add("26", new object[] { 26, "4124664141", 1.9259597f, "4309407848", 136, 133, "HuanXiong", "raccoon", });
        d.Add("27", new object[] { 27, "8872467162", 1.9259597f, "9269864966", 117, 131, "SongShu", "squirrel", });
        d.Add("28", new object[] { 28, "19085013790", 1.9259597f, "19939831558", 149, 161, "Lv", "donkey", });
        d.Add("29", new object[] { 29, "41051864668", 1.9259597f, "42890577687", 185, 131, "ShuiNiu", "cow", });
        d.Add("30", new object[] { 30, "88301015025", 1.9259597f, "92256017488", 120, 131, "HouZi", "monkey", });
        d.Add("31", new object[] { 31, "189140774188", 1.9259597f, "197612389464", 156, 135, "HuLi", "fox", });
        d.Add("32", new object[] { 32, "405139538313", 1.9259597f, "423285738234", 126, 150, "QingWa", "frog", });
        d.Add("33", new object[] { 33, "867808891065", 1.9259597f, "906678051296", 101, 125, "CiWei", "hedgehog", });
        d.Add("34", new object[] { 34, "1858846644666", 1.9259597f, "1942104385880", 173, 103, "PangXie", "", });
        d.Add("35", new object[] { 35, "3981649512877", 1.9259597f, "4159987594558", 151, 150, "Ma", "horse", });
        d.Add("36", new object[] { 36, "8528693256581", 1.9259597f, "8910693427544", 166, 176, "TuJiu", "", });
        d.Add("37", new object[] { 37, "18268460955598", 1.9259597f, "19086705321800", 167, 150, "LuoTuo", "camel", });
        d.Add("38", new object[] { 38, "39131043366891", 1.9259597f, "40883722799296", 159, 116, "WuGui2", "", });
        d.Add("39", new object[] { 39, "83818694891880", 1.9259597f, "87572934236092", 205, 143, "Ma2", "horse", });
        d.Add("40", new object[] { 40, "179539644458409", 1.9259597f, "187581225133709", 151, 126, "MiFeng", "", });
        d.Add("41", new object[] { 41, "384573918429912", 1.9259597f, "401798984236404", 150, 105, "ChuanShanJia", "", });
        d.Add("42", new object[] { 42, "823757333276871", 1.9259597f, "860653424234377", 155, 92, "XiaoLongXia", "", });
        d.Add("43", new object[] { 43, "1764488207879050", 1.9259597f, "1843519634710030", 199, 126, "GouXiong", "", });
        d.Add("44", new object[] { 44, "3779533741276920", 1.9259597f, "3948819057548880", 175, 140, "She", "", });
        d.Add("45", new object[] { 45, "8095761273815170", 1.9259597f, "8458370421269710", 164, 100, "Lang", "", });
        d.Add("46", new object[] { 46, "17341120648512100", 1.9259597f, "18117829442359700", 229, 82, "EYu", "", });
        d.Add("47", new object[] { 47, "37144680429112900", 1.9259597f, "38808390665534500", 210, 103, "LaoHu", "tiger", });
        d.Add("48", new object[] { 48, "79563905479159900", 1.9259597f, "83127572805574900", 148, 97, "WuGui", "", });
        d.Add("49", new object[] { 49, "170425885536360000", 1.9259597f, "178059260949541000", 192, 120, "HeMa", "", });
        d.Add("50", new object[] { 50, "365052246818884000", 1.9259597f, "381402936953918000", 221, 184, "DaiShu", "", });
        d.Add("51", new object[] { 51, "781941912686050000", 1.9259597f, "816965090955292000", 258, 154, "DaXiang", "elephant", });
        d.Add("52", new object[] { 52, "1674919576973520000", 1.9259597f, "1749939224826240000", 121, 170, "TuoNiao", "ostrich", });
        d.Add("53", new object[] { 53, "3587677733877280000", 1.9259597f, "3748369819577800000", 239, 118, "XiNiu", "", });
        d.Add("54", new object[] { 54, "7684805705965120000", 1.9259597f, "8029008153535640000", 161, 170, "HouNiu", "", });
        // Rows up to 54 still fit in a long (money 8029008153535640000 is below
        // 9223372036854775807). From this row, hp 16460853822177300000 exceeds that limit, so
        // long.Parse throws OverflowException and the values need an arbitrary-size number type.
        d.Add("55", new object[] { 55, "16460853822177300000", 1.9259597f, "17198135464873300000", 228, 220, "Huang_Tu", "", });
        d.Add("56", new object[] { 56, "35259148887103800000", 1.9259597f, "36838406165758700000", 111, 121, "BianFu", "", });
        d.Add("57", new object[] { 57, "75525096916176300000", 1.9259597f, "78907866007055100000", 131, 65, "ZhiZhu", "", });
        d.Add("58", new object[] { 58, "161774757594450000000", 1.9259597f, "169020648987112000000", 122, 73, "XieZi", "", });
        d.Add("59", new object[] { 59, "346521530767311000000", 1.9259597f, "362042230130394000000", 132, 124, "WuGong", "", });
        d.Add("60", new object[] { 60, "742249118903580000000", 1.9259597f, "775494456939304000000", 173, 139, "KongQue", "peacock", });
        // The second block holds the same animals, sizes, prefabs and audio as rows 1–60, but with
        // a higher starting hp (1567 against 57) and a lower spd (0.57501936 against 0.862529).
        d.Add("101", new object[] { 101, "1567", 0.57501936f, "1637", 163, 108, "LaoShu", "rat", });
        d.Add("102", new object[] { 102, "2351", 0.6037703f, "2456", 107, 91, "MuJi", "chicken", });
        d.Add("103", new object[] { 103, "4231", 0.6339588f, "4421", 100, 148, "TuZi", "", });
        d.Add("104", new object[] { 104, "7680", 0.66565675f, "8024", 96, 129, "ZhuShu", "rat", });
        d.Add("105", new object[] { 105, "14576", 0.6989396f, "15229", 156, 100, "E", "goose", });
        d.Add("106", new object[] { 106, "29152", 0.7338866f, "30458", 112, 102, "GongJi", "rooster", });
        d.Add("107", new object[] { 107, "61754", 0.7705809f, "64520", 115, 148, "YaZi", "duck", });
        d.Add("108", new object[] { 108, "137144", 0.8091099f, "143287", 128, 158, "YangTuo", "alpaca", });
        d.Add("109", new object[] { 109, "303912", 0.84956545f, "317524", 190, 126, "HuaZhu", "pig_1", });
        d.Add("110", new object[] { 110, "673026", 0.8920437f, "703171", 204, 151, "NaiNiu", "cow", });
        // hp in this block also grows about 2.2 times per row: 673026 at row 110 becomes 1490720
        // at row 111.
        d.Add("111", new object[] { 111, "1490720", 0.9366459f, "1557490", 150, 151, "ShanYang", "goat", });
        d.Add("112", new object[] { 112, "3302124", 0.9834782f, "3450026", 148, 114, "Zhu_YiFu", "pig_1", });
        d.Add("113", new object[] { 113, "7313952", 1.0326521f, "7641543", 146, 103, "MianYang", "sheep", });
        d.Add("114", new object[] { 114, "15736814", 1.0533051f, "16441666", 116, 82, "Mao1", "cat", });
        d.Add("115", new object[] { 115, "33859002", 1.0743712f, "35375547", 124, 112, "TuBoShu", "rat", });
        d.Add("116", new object[] { 116, "72848617", 1.0958587f, "76111506", 165, 120, "Gou1", "dog", });
        d.Add("117", new object[] { 117, "156732268", 1.1177758f, "163752306", 156, 139, "YeZhu", "pig_wild", });
        d.Add("118", new object[] { 118, "337199614", 1.1401314f, "352302785", 122, 200, "TuZi2", "", });
        d.Add("119", new object[] { 119, "725449247", 1.162934f, "757942119", 109, 171, "Lu", "deer", });
        d.Add("120", new object[] { 120, "1553912289", 1.1861926f, "1623512021", 203, 122, "Niu", "cow", });
        // hp first passes int.MaxValue in this block here at row 121 (3357550213); row 120's
        // 1553912289 and 1623512021 still fit.
        d.Add("121", new object[] { 121, "3357550213", 1.2099165f, "3507934887", 151, 99, "Mao2", "cat", });
        d.Add("122", new object[] { 122, "7223005995", 1.2341149f, "7546524433", 91, 124, "HuangShuLang", "", });
        d.Add("123", new object[] { 123, "15538367121", 1.2587972f, "16234330585", 118, 94, "WoNiu", "", });
        // spd stays at 1.2839731 from row 124 through row 160.
        d.Add("124", new object[] { 124, "33426028646", 1.2839731f, "34923180469", 97, 124, "YeYa", "duck", });
        d.Add("125", new object[] { 125, "71904529998", 1.2839731f, "75125133896", 181, 143, "Gou2", "dog", });
        d.Add("126", new object[] { 126, "154674905317", 1.2839731f, "161602794327", 136, 133, "HuanXiong", "raccoon", });
        d.Add("127", new object[] { 127, "332717518589", 1.2839731f, "347619936247", 117, 131, "SongShu", "squirrel", });
        d.Add("128", new object[] { 128, "715688017161", 1.2839731f, "747743683449", 149, 161, "Lv", "donkey", });
        d.Add("129", new object[] { 129, "1539444925073", 1.2839731f, "1608396663267", 185, 131, "ShuiNiu", "cow", });
        d.Add("130", new object[] { 130, "3311288063449", 1.2839731f, "3459600655811", 120, 131, "HouZi", "monkey", });
        d.Add("131", new object[] { 131, "7092779031898", 1.2839731f, "7410464604736", 156, 135, "HuLi", "fox", });
        d.Add("132", new object[] { 132, "15192732686449", 1.2839731f, "15873215183475", 126, 150, "QingWa", "frog", });
        d.Add("133", new object[] { 133, "32542833414490", 1.2839731f, "34000426923126", 101, 125, "CiWei", "hedgehog", });
        d.Add("134", new object[] { 134, "69706749174357", 1.2839731f, "72828914469877", 173, 103, "PangXie", "", });
        d.Add("135", new object[] { 135, "149311856732109", 1.2839731f, "155999534795140", 151, 150, "Ma", "horse", });
        d.Add("136", new object[] { 136, "319825997120177", 1.2839731f, "334151003531189", 166, 176, "TuJiu", "", });
        d.Add("137", new object[] { 137, "685067285831420", 1.2839731f, "715751449563808", 167, 150, "LuoTuo", "camel", });
        d.Add("138", new object[] { 138, "1467414126250900", 1.2839731f, "1533139604965670", 159, 116, "WuGui2", "", });
        d.Add("139", new object[] { 139, "3143201058429420", 1.2839731f, "3283985033836460", 205, 143, "Ma2", "horse", });
        d.Add("140", new object[] { 140, "6732736667155810", 1.2839731f, "7034295942477690", 151, 126, "MiFeng", "", });
        d.Add("141", new object[] { 141, "14421521941047700", 1.2839731f, "15067461908787200", 150, 105, "ChuanShanJia", "", });
        d.Add("142", new object[] { 142, "30890899997724100", 1.2839731f, "32274503408622100", 155, 92, "XiaoLongXia", "", });
        d.Add("143", new object[] { 143, "66168307795125000", 1.2839731f, "69131986301268500", 199, 126, "GouXiong", "", });
        d.Add("144", new object[] { 144, "141732515297158000", 1.2839731f, "148080714657317000", 175, 140, "She", "", });
        d.Add("145", new object[] { 145, "303591047766512000", 1.2839731f, "317188890795973000", 164, 100, "Lang", "", });
        d.Add("146", new object[] { 146, "650292024315868000", 1.2839731f, "679418604084975000", 229, 82, "EYu", "", });
        d.Add("147", new object[] { 147, "1392925516084590000", 1.2839731f, "1455314649950020000", 210, 103, "LaoHu", "tiger", });
        d.Add("148", new object[] { 148, "2983646455453190000", 1.2839731f, "3117283980192930000", 148, 97, "WuGui", "", });
        d.Add("149", new object[] { 149, "6390970707580740000", 1.2839731f, "6677222285573260000", 192, 120, "HeMa", "", });
        // Row 149 is the last in this block that fits a long; this row's hp, 13689459255637900000,
        // does not.
        d.Add("150", new object[] { 150, "13689459255637900000", 1.2839731f, "14302610135697900000", 221, 184, "DaiShu", "", });
        d.Add("151", new object[] { 151, "29322821725576500000", 1.2839731f, "30636190910665000000", 258, 154, "DaXiang", "elephant", });
        d.Add("152", new object[] { 152, "62809484136184800000", 1.2839731f, "65622720930644400000", 121, 170, "TuoNiao", "ostrich", });
        d.Add("153", new object[] { 153, "134537915019708000000", 1.2839731f, "140563868233440000000", 239, 118, "XiNiu", "", });
        d.Add("154", new object[] { 154, "288180213972214000000", 1.2839731f, "301087805756029000000", 161, 170, "HouNiu", "", });
        d.Add("155", new object[] { 155, "617282018328482000000", 1.2839731f, "644930079929414000000", 228, 220, "Huang_Tu", "", });
        d.Add("156", new object[] { 156, "1322218083259610000000", 1.2839731f, "1381440231208800000000", 111, 121, "BianFu", "", });
        d.Add("157", new object[] { 157, "2832191134342080000000", 1.2839731f, "2959044975249260000000", 131, 65, "ZhiZhu", "", });
        d.Add("158", new object[] { 158, "6066553409760740000000", 1.2839731f, "6338274336983910000000", 122, 73, "XieZi", "", });
        d.Add("159", new object[] { 159, "12994557403707500000000", 1.2839731f, "13576583629819500000000", 132, 124, "WuGong", "", });
        d.Add("160", new object[] { 160, "27834341958741500000000", 1.2839731f, "29081042135073500000000", 173, 139, "KongQue", "peacock", });
        // Published as the last step, after all 120 rows are in place.
        data = d;
    }



    /// <summary>
    /// A typed view over one row whose properties read columns by index, so the column order in the
    /// constructor must stay in step with them.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Holds the stored row array itself, not a copy.
        /// </summary>
        public object[] data;
        public Item(object[] data)
        {
            this.data = data;
        }
        /// <summary>
        /// Matches the numeric part of the key, so getRow("105").id is 105.
        /// </summary>
        public int id { get { return (int)data[0]; } }
        /// <summary>
        /// Returned as the raw digit string; callers must parse it with a type wide enough for the
        /// row, since values reach 23 digits.
        /// </summary>
        public string hp { get { return (string)data[1]; } }
        /// <summary>
        /// Unboxes with (float). The f suffix in the constructor makes each value a boxed float,
        /// whereas a boxed double here would throw InvalidCastException.
        /// </summary>
        public float spd { get { return (float)data[2]; } }
        /// <summary>
        /// Same digit-string form as hp, about 4.5% larger in each row from row 2 on (row 101: 1567
        /// gives 1637).
        /// </summary>
        public string money { get { return (string)data[3]; } }
        /// <summary>
        /// width and height are boxed ints read back with (int); rows range from 91 to 258 wide and
        /// from 65 to 220 tall.
        /// </summary>
        public int width { get { return (int)data[4]; } }
        public int height { get { return (int)data[5]; } }
        /// <summary>
        /// Prefab names are returned exactly as stored and repeat between the two blocks, so row 5
        /// and row 105 both give "E".
        /// </summary>
        public string prefab { get { return (string)data[6]; } }
        public string audio { get { return (string)data[7]; } }
    }
}
