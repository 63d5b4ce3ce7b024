/*
 * Static lookup tables, each built once by its class's static constructor into a dictionary from
 * string keys to positional object arrays. Each getRow call wraps the matching array in an Item,
 * whose typed properties unbox fixed array slots. DB_plant holds per-level plant stats for levels
 * 1 to 60. DB_shopSort holds nine code columns per level, and DB_spinLevel holds four integers per
 * level. DB_turntable holds eleven entries, each with a type, rarity, weight and reward value.
 * Values are read-only by convention only: the dictionaries and arrays are public and can be
 * changed by any caller.
 */
using UnityEngine;
using System.Collections.Generic;



//数据库

public static class DB_plant  {
	/// <summary>
	/// Assigned once by the static constructor, and every getRow call reads this dictionary.
	/// </summary>
	public static Dictionary<string,object[]> data;
	/// <summary>
	/// Keys are the decimal strings "1" to "60", so a key such as "01" or "61" finds nothing.
	/// </summary>
	public static DB_plant.Item getRow(string key)
	{
		object[] a=null;
		data.TryGetValue(key,out a);
		// A missing key leaves a null, and the method returns null rather than throwing, so
		// callers must check the result.
		if (a == null) {
			return null;
		}
		// Builds a new wrapper on each call around the stored array itself, so writing to
		// item.data changes the table for every later lookup.
		return new DB_plant.Item(a);
	}
	/// <summary>
	/// Each property unboxes one fixed index. The boxed type must match exactly, so an int stored
	/// where a float is read throws InvalidCastException when the property is accessed, not when
	/// the table is built.
	/// </summary>
	public class Item 
	{
		public object[] data;
		public Item(object[] data)
		{
			this.data=data;
		}
		public int level{
			get{
				// Always equal to the row's key read as a number.
				return (int)data[0];
			}
		}
		public float cd{
			get{
				// Falls from 1f at level 1 to 0.51f at level 24 and stays at 0.51f through level
				// 60. For example, getRow("4").cd returns 0.88f.
				return (float)data[1];
			}
		}
		public string power{
			get{
				// Stored as a decimal string. From level 59 on the value is larger than the Int64
				// maximum of about 9.22e18 (level 59 is about 1.62e19), so it cannot be parsed
				// into a long.
				return (string)data[2];
			}
		}
		public string skill{
			get{
				// Two parts separated by "|". The first part cycles 1, 2, 3 as the level rises,
				// and the second part is a number that may hold a decimal, such as "5.5".
				return (string)data[3];
			}
		}
		public string offline{
			get{
				// A decimal string that grows past the Int64 maximum from level 58 on (about
				// 1.03e19).
				return (string)data[4];
			}
		}
		public string price{
			get{
				// A decimal string. Level 38's price of about 5.18e18 still fits in a long, but
				// level 39's price of about 1.38e19 does not.
				return (string)data[5];
			}
		}
		public int gem{
			get{
				// 0 for levels 1 to 10, then rising from 6 at level 11 to 4460 at level 60.
				return (int)data[6];
			}
		}
		public string name{
			get{
				return (string)data[7];
			}
		}
		public string prefab{
			get{
				return (string)data[8];
			}
		}
		public string shootPos{
			get{
				// Most rows hold one "x,y" pair of integers, but level 42 holds three pairs and
				// level 60 holds two, so code that splits on commas must allow more than two
				// numbers.
				return (string)data[9];
			}
		}
		public string steakColor{
			get{
				return (string)data[10];
			}
		}
		public string head{
			get{
				// In every row this holds the same string as prefab.
				return (string)data[11];
			}
		}
	}
	/// <summary>
	/// Runs once, before the first access to data or getRow. A duplicate key in the Add calls would
	/// throw ArgumentException, and the type would fail to initialize.
	/// </summary>
	static DB_plant()
	{
		Dictionary<string,object[]> dic=new Dictionary<string, object[]>();
		// Order matches the property indexes 0 to 11: level, cd, power, skill, offline, price,
		// gem, name, prefab, shootPos, steakColor, head. cd must keep its f suffix to box as a
		// float.
		dic.Add("1",new object[]{1,1f,"10","1|10","4","100",0,"小麦","XiaoMai","-16,57","fdea2b","XiaoMai"});
		dic.Add("2",new object[]{2,0.96f,"16","2|10","9","1548",0,"莴笋","WoSun","-11,20","faf988","WoSun"});
		dic.Add("3",new object[]{3,0.92f,"25","3|5","19","6969",0,"玉米","YuMi","-12,40","f4cc3f","YuMi"});
		dic.Add("4",new object[]{4,0.88f,"42","1|11","41","18539",0,"辣椒","LaJiao","-21,34","d64a1f","LaJiao"});
		dic.Add("5",new object[]{5,0.84f,"75","2|11","86","49314",0,"茄子","QieZi","-16,22","9656aa","QieZi"});
		dic.Add("6",new object[]{6,0.81f,"140","3|5.5","181","131176",0,"大蒜","DaSuan","-17,27","e1c5aa","DaSuan"});
		dic.Add("7",new object[]{7,0.78f,"293","1|12","380","348928",0,"西兰花","XiLanHua","-9,18","6dce3a","XiLanHua"});
		dic.Add("8",new object[]{8,0.75f,"601","2|12","798","928149",0,"土豆","TuDou","-20,46","e9bd22","TuDou"});
		dic.Add("9",new object[]{9,0.72f,"1214","3|6","1676","2468878",0,"胡萝卜","HuLuoBo","-16,23","fb8034","HuLuoBo"});
		dic.Add("10",new object[]{10,0.69f,"2536","1|13","3520","6567217",0,"芋头","YuTou","-19,31","bb7316","YuTou"});
		dic.Add("11",new object[]{11,0.67f,"5307","2|13","7392","17468797",6,"洋葱","YangCong","-23,12","c05ba5","YangCong"});
		dic.Add("12",new object[]{12,0.65f,"11615","3|6.5","15523","46467000",8,"释迦","ShiJia","-6,21","ffea7a","ShiJia"});
		dic.Add("13",new object[]{13,0.63f,"24392","1|14","32598","123602221",10,"红薯","HongShu","-23,36","f17744","HongShu"});
		dic.Add("14",new object[]{14,0.61f,"51224","2|14","68455","328781909",13,"韭菜","JiuCai","-14,31","99cd2e","JiuCai"});
		dic.Add("15",new object[]{15,0.6f,"107572","3|7","143756","874559877",17,"大葱","DaCong","-6,21","b3d994","DaCong"});
		dic.Add("16",new object[]{16,0.59f,"225903","1|15","301888","2326329273",22,"甘蔗","GanZhe","-16,47","9c55be","GanZhe"});
		dic.Add("17",new object[]{17,0.58f,"474396","2|15","633965","6188035867",30,"菜花","CaiHua","-10,23","eced98","CaiHua"});
		dic.Add("18",new object[]{18,0.57f,"996232","3|7.5","1331326","16460175406",40,"白菜","BaiCai","-18,29","78d94a","BaiCai"});
		dic.Add("19",new object[]{19,0.56f,"2092088","1|16","2795784","43784066580",50,"香蕉","XiangJiao","-16,75","fffb9a","XiangJiao"});
		dic.Add("20",new object[]{20,0.55f,"4393386","2|16","5871147","116465617103",60,"白萝卜","BaiLuoBo","-27,23","d9f58d","BaiLuoBo"});
		dic.Add("21",new object[]{21,0.54f,"9226110","3|8","12329408","309798541495",80,"菠菜","BoCai","-8,14","b9e784","BoCai"});
		dic.Add("22",new object[]{22,0.53f,"19374831","1|17","25891758","824064120378",100,"棉花","MianHua","-21,40","e0feed","MianHua"});
		dic.Add("23",new object[]{23,0.52f,"40687144","2|17","54372692","2192010560204",130,"洋蓟","YangJi","-12,47","e42f31","YangJi"});
		dic.Add("24",new object[]{24,0.51f,"85443003","3|8.5","114182653","5830748090144",160,"芹菜","QinCai","-16,22","cefd96","QinCai"});
		dic.Add("25",new object[]{25,0.51f,"179430308","1|17.5","239783571","15509789919784",200,"西红柿","XiHongShi","-46,25","d5522a","XiHongShi"});
		dic.Add("26",new object[]{26,0.51f,"376803646","2|17.5","503545498","41256041186627",240,"桃子","TaoZi","-11,13","f9c390","TaoZi"});
		dic.Add("27",new object[]{27,0.51f,"791287659","3|8.5","1057445546","109741069556429",290,"橙子","ChengZi","-19,40","f7ac2f","ChengZi"});
		dic.Add("28",new object[]{28,0.51f,"1661704084","1|18","2220635646","291911245020100",340,"火龙果","HuoLongGuo","-16,22","df423f","HuoLongGuo"});
		dic.Add("29",new object[]{29,0.51f,"3489578577","2|18","4663334858","776483911753466",400,"山竹","ShanZhu","-14,20","d24b22","ShanZhu"});
		dic.Add("30",new object[]{30,0.51f,"7328115014","3|9","9793003202","2065447205264220",460,"荔枝","LiZhi","-6,10","dd3c29","LiZhi"});
		dic.Add("31",new object[]{31,0.51f,"15389041529","1|18.5","20565306723","5494089566002820",530,"葡萄","PuTao","-14,53","ad5dce","PuTao"});
		dic.Add("32",new object[]{32,0.51f,"32316987211","2|18.5","43187144119","14614278245567600",600,"竹笋","ZhuSun","-15,16","b1f531","ZhuSun"});
		dic.Add("33",new object[]{33,0.51f,"67865673145","3|9","90693002651","38873980133209600",680,"紫萝卜","ZiLuoBo","-17,29","f94e7f","ZiLuoBo"});
		dic.Add("34",new object[]{34,0.51f,"142517913605","1|19","190455305567","103404787154337000",760,"菠萝","BoLuo1","-15,19","fd9b43","BoLuo1"});
		dic.Add("35",new object[]{35,0.51f,"299287618570","2|19","399956141690","275056733830538000",850,"仙人掌新兵","XianRenZhang2","-13,36","72b316","XianRenZhang2"});
		dic.Add("36",new object[]{36,0.51f,"628503998998","3|9.5","839907897549","731650911989230000",940,"苦瓜","KuGua","-11,39","9add4b","KuGua"});
		dic.Add("37",new object[]{37,0.51f,"1319858397895","1|19.5","1763806584855","1946191425891400000",1040,"榴莲","LiuLian","-16,21","85eb04","LiuLian"});
		dic.Add("38",new object[]{38,0.51f,"2771702635582","2|19.5","3703993828196","5176869192871100000",1140,"西瓜","XiGua","-21,26","7ccc4b","XiGua"});
		dic.Add("39",new object[]{39,0.51f,"5820575534722","3|9.5","7778387039211","13770472053037100000",1250,"石榴","ShiLiu","-8,15","de4d42","ShiLiu"});
		dic.Add("40",new object[]{40,0.51f,"12223208622916","1|20","16334612782345","36629455661078600000",1360,"花生","HuaSheng","-17,51","dca94a","HuaSheng"});
		dic.Add("41",new object[]{41,0.51f,"25668738108123","2|20","34302686842924","97434352058469000000",1480,"冬瓜","DongGua","-13,38","63c941","DongGua"});
		dic.Add("42",new object[]{42,0.51f,"53904350027060","3|10","72035642370142","259175376475527000000",1600,"平菇","PingGu","-24,25,11,24,-6,63","bf443b","PingGu"});
		dic.Add("43",new object[]{43,0.51f,"113199135056826","1|20.5","151274848977300","689406501424901000000",1730,"生姜","ShengJiang","-13,33","e7b94c","ShengJiang"});
		dic.Add("44",new object[]{44,0.51f,"237718183619334","2|20.5","317677182852330","1833821293790230000000",1860,"仙人掌绅士","XianRenZhang","-12,28","71c124","XianRenZhang"});
		dic.Add("45",new object[]{45,0.51f,"499208185600602","3|10","667122083989893","4877964641482030000000",2000,"蘑菇","MoGu1","-21,38","ee81d4","MoGu1"});
		dic.Add("46",new object[]{46,0.51f,"1048337189761260","1|21","1400956376378770","12975385946342200000000",2140,"金针菇","JinZhenGu","-20,108","33ccf6","JinZhenGu"});
		dic.Add("47",new object[]{47,0.51f,"2201508098498650","2|21","2942008390395420","34514526617270300000000",2290,"毛豆","MaoDou","-49,35","a5dd3e","MaoDou"});
		dic.Add("48",new object[]{48,0.51f,"4623167006847160","3|10.5","6178217619830380","91808640801938900000000",2440,"椰子","YeZi","-15,50","c2622a","YeZi"});
		dic.Add("49",new object[]{49,0.51f,"9708650714379030","1|21.5","12974257001643800","244210984533157000000000",2600,"苹果","PingGuo","-3,23","d33515","PingGuo"});
		dic.Add("50",new object[]{50,0.51f,"20388166500196000","2|21.5","27245939703452000","649601218858199000000000",2760,"人参","RenShen","-18,49","d73b1a","RenShen"});
		dic.Add("51",new object[]{51,0.51f,"42815149650411500","3|10.5","57216473377249100","1727939242162810000000000",2930,"宝塔花菜","BaoTaCaiHua","-11,31","cce324","BaoTaCaiHua"});
		dic.Add("52",new object[]{52,0.51f,"89911814265864200","1|22","120154594092223000","4596318384153070000000000",3100,"荷花","HeHua","-12,45","63c941","HeHua"});
		dic.Add("53",new object[]{53,0.51f,"188814809958315000","2|22","252324647593669000","12226206901847200000000000",3280,"菠萝投矛手","BoLuo","-18,54","dad3cf","BoLuo"});
		dic.Add("54",new object[]{54,0.51f,"396511100912461000","3|11","529881759946704000","32521710358913500000000000",3460,"魔芋","MoYu","-18,43","e83f5f","MoYu"});
		dic.Add("55",new object[]{55,0.51f,"832673311916169000","1|22.5","1112751695888080000","86507749554709900000000000",3650,"荷花仙女","H59","-36,42","f9c43","H59"});
		dic.Add("56",new object[]{56,0.51f,"1748613955023950000","2|22.5","2336778561364970000","230110613815528000000000000",3840,"南瓜","NanGua","-58,22","b1ccd9","NanGua"});
		dic.Add("57",new object[]{57,0.51f,"3672089305550300000","3|11","4907234978866430000","612094232749305000000000000",4040,"甘露子","BaoTaCaiHua1","-21,70","cce324","BaoTaCaiHua1"});
		dic.Add("58",new object[]{58,0.51f,"7711387541655640000","1|23","10305193455619500000","1628170659113150000000000000",4240,"芭蕉","BaJiaoShu","25,68","92df52","BaJiaoShu"});
		dic.Add("59",new object[]{59,0.51f,"16193913837476800000","2|23","21640906256801000000","4330933953240980000000000000",4350,"郁金香","H35","-71,65","7b5ec8","H35"});
		dic.Add("60",new object[]{60,0.51f,"34007219058701400000","3|11.5","45445903139282000000","11520284315621000000000000000",4460,"荷花女王","H32","-65,56,4,44","fdcd16","H32"});
		data=dic;
	}
}

/// <summary>
/// Uses the same lookup pattern as DB_plant, with a level and nine string columns per row, keyed
/// "1" to "60".
/// </summary>
public static class DB_shopSort  {
	public static Dictionary<string,object[]> data;
	public static DB_shopSort.Item getRow(string key)
	{
		object[] a=null;
		data.TryGetValue(key,out a);
		if (a == null) {
			return null;
		}
		return new DB_shopSort.Item(a);
	}
	public class Item 
	{
		public object[] data;
		public Item(object[] data)
		{
			this.data=data;
		}
		public int level{
			get{
				return (int)data[0];
			}
		}
		/// <summary>
		/// MAX and MAX_1 to MAX_8 map to indexes 1 to 9 in that order. Cells not yet filled at low
		/// levels hold an empty string.
		/// </summary>
		public string MAX{
			get{
				return (string)data[1];
			}
		}
		public string MAX_1{
			get{
				return (string)data[2];
			}
		}
		public string MAX_2{
			get{
				return (string)data[3];
			}
		}
		public string MAX_3{
			get{
				return (string)data[4];
			}
		}
		public string MAX_4{
			get{
				return (string)data[5];
			}
		}
		public string MAX_5{
			get{
				return (string)data[6];
			}
		}
		public string MAX_6{
			get{
				return (string)data[7];
			}
		}
		public string MAX_7{
			get{
				return (string)data[8];
			}
		}
		public string MAX_8{
			get{
				return (string)data[9];
			}
		}
	}
	static DB_shopSort()
	{
		Dictionary<string,object[]> dic=new Dictionary<string, object[]>();
		// Level n fills its first n columns, so level 1 has only MAX set, and from level 9 on all
		// nine columns are filled.
		dic.Add("1",new object[]{1,"M","","","","","","","",""});
		dic.Add("2",new object[]{2,"U","M","","","","","","",""});
		dic.Add("3",new object[]{3,"U","U","M","","","","","",""});
		dic.Add("4",new object[]{4,"U","U","M","M","","","","",""});
		dic.Add("5",new object[]{5,"U","U","M","M","M","","","",""});
		dic.Add("6",new object[]{6,"U","U","M","M","M","M","","",""});
		// "AD" first appears here, in MAX_2. Later rows move it right: MAX_3 at level 12, MAX_4 at
		// 13, MAX_5 for 14 to 22, MAX_6 for 23 to 30, and MAX_7 for 31 to 60.
		dic.Add("7",new object[]{7,"U","U","AD","M","M","M","M","",""});
		dic.Add("8",new object[]{8,"U","U","AD","M","M","M","M","M",""});
		dic.Add("9",new object[]{9,"U","U","AD","M","M","M","M","M","M"});
		dic.Add("10",new object[]{10,"U","U","AD","M","M","M","M","M","M"});
		dic.Add("11",new object[]{11,"U","U","AD","M","M","M","M","M","M"});
		dic.Add("12",new object[]{12,"U","U","M","AD","M","M","M","M","M"});
		// "G" first appears at level 13 in MAX_2, and from level 14 on both MAX_2 and MAX_3 hold
		// "G".
		dic.Add("13",new object[]{13,"U","U","G","M","AD","M","M","M","M"});
		dic.Add("14",new object[]{14,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("15",new object[]{15,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("16",new object[]{16,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("17",new object[]{17,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("18",new object[]{18,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("19",new object[]{19,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("20",new object[]{20,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("21",new object[]{21,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("22",new object[]{22,"U","U","G","G","M","AD","M","M","M"});
		dic.Add("23",new object[]{23,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("24",new object[]{24,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("25",new object[]{25,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("26",new object[]{26,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("27",new object[]{27,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("28",new object[]{28,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("29",new object[]{29,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("30",new object[]{30,"U","U","G","G","M","M","AD","M","M"});
		dic.Add("31",new object[]{31,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("32",new object[]{32,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("33",new object[]{33,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("34",new object[]{34,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("35",new object[]{35,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("36",new object[]{36,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("37",new object[]{37,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("38",new object[]{38,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("39",new object[]{39,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("40",new object[]{40,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("41",new object[]{41,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("42",new object[]{42,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("43",new object[]{43,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("44",new object[]{44,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("45",new object[]{45,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("46",new object[]{46,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("47",new object[]{47,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("48",new object[]{48,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("49",new object[]{49,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("50",new object[]{50,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("51",new object[]{51,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("52",new object[]{52,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("53",new object[]{53,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("54",new object[]{54,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("55",new object[]{55,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("56",new object[]{56,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("57",new object[]{57,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("58",new object[]{58,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("59",new object[]{59,"U","U","G","G","M","M","M","AD","M"});
		dic.Add("60",new object[]{60,"U","U","G","G","M","M","M","AD","M"});
		data=dic;
	}
}

/// <summary>
/// Uses the same lookup pattern, mapping a level key "1" to "60" to four integers.
/// </summary>
public static class DB_spinLevel  {
	public static Dictionary<string,object[]> data;
	public static DB_spinLevel.Item getRow(string key)
	{
		object[] a=null;
		data.TryGetValue(key,out a);
		if (a == null) {
			return null;
		}
		return new DB_spinLevel.Item(a);
	}
	public class Item 
	{
		public object[] data;
		public Item(object[] data)
		{
			this.data=data;
		}
		public int Level{
			get{
				return (int)data[0];
			}
		}
		/// <summary>
		/// In every row SpinS &gt;= SpinA &gt;= SpinB &gt;= SpinC.
		/// </summary>
		public int SpinS{
			get{
				return (int)data[1];
			}
		}
		public int SpinA{
			get{
				return (int)data[2];
			}
		}
		public int SpinB{
			get{
				return (int)data[3];
			}
		}
		public int SpinC{
			get{
				return (int)data[4];
			}
		}
	}
	static DB_spinLevel()
	{
		Dictionary<string,object[]> dic=new Dictionary<string, object[]>();
		// Levels 1 to 3 are all 1. Level 4 is the first row to differ.
		dic.Add("1",new object[]{1,1,1,1,1});
		dic.Add("2",new object[]{2,1,1,1,1});
		dic.Add("3",new object[]{3,1,1,1,1});
		dic.Add("4",new object[]{4,2,2,1,1});
		dic.Add("5",new object[]{5,3,3,2,1});
		dic.Add("6",new object[]{6,4,3,3,2});
		dic.Add("7",new object[]{7,5,4,3,2});
		dic.Add("8",new object[]{8,6,5,4,3});
		// Levels 9 and 11 repeat the values of levels 8 and 10.
		dic.Add("9",new object[]{9,6,5,4,3});
		dic.Add("10",new object[]{10,7,6,5,4});
		dic.Add("11",new object[]{11,7,6,5,4});
		// From level 12 on, each row is level-4, level-5, level-6 and level-7. For example, level
		// 60 gives 56, 55, 54 and 53.
		dic.Add("12",new object[]{12,8,7,6,5});
		dic.Add("13",new object[]{13,9,8,7,6});
		dic.Add("14",new object[]{14,10,9,8,7});
		dic.Add("15",new object[]{15,11,10,9,8});
		dic.Add("16",new object[]{16,12,11,10,9});
		dic.Add("17",new object[]{17,13,12,11,10});
		dic.Add("18",new object[]{18,14,13,12,11});
		dic.Add("19",new object[]{19,15,14,13,12});
		dic.Add("20",new object[]{20,16,15,14,13});
		dic.Add("21",new object[]{21,17,16,15,14});
		dic.Add("22",new object[]{22,18,17,16,15});
		dic.Add("23",new object[]{23,19,18,17,16});
		dic.Add("24",new object[]{24,20,19,18,17});
		dic.Add("25",new object[]{25,21,20,19,18});
		dic.Add("26",new object[]{26,22,21,20,19});
		dic.Add("27",new object[]{27,23,22,21,20});
		dic.Add("28",new object[]{28,24,23,22,21});
		dic.Add("29",new object[]{29,25,24,23,22});
		dic.Add("30",new object[]{30,26,25,24,23});
		dic.Add("31",new object[]{31,27,26,25,24});
		dic.Add("32",new object[]{32,28,27,26,25});
		dic.Add("33",new object[]{33,29,28,27,26});
		dic.Add("34",new object[]{34,30,29,28,27});
		dic.Add("35",new object[]{35,31,30,29,28});
		dic.Add("36",new object[]{36,32,31,30,29});
		dic.Add("37",new object[]{37,33,32,31,30});
		dic.Add("38",new object[]{38,34,33,32,31});
		dic.Add("39",new object[]{39,35,34,33,32});
		dic.Add("40",new object[]{40,36,35,34,33});
		dic.Add("41",new object[]{41,37,36,35,34});
		dic.Add("42",new object[]{42,38,37,36,35});
		dic.Add("43",new object[]{43,39,38,37,36});
		dic.Add("44",new object[]{44,40,39,38,37});
		dic.Add("45",new object[]{45,41,40,39,38});
		dic.Add("46",new object[]{46,42,41,40,39});
		dic.Add("47",new object[]{47,43,42,41,40});
		dic.Add("48",new object[]{48,44,43,42,41});
		dic.Add("49",new object[]{49,45,44,43,42});
		dic.Add("50",new object[]{50,46,45,44,43});
		dic.Add("51",new object[]{51,47,46,45,44});
		dic.Add("52",new object[]{52,48,47,46,45});
		dic.Add("53",new object[]{53,49,48,47,46});
		dic.Add("54",new object[]{54,50,49,48,47});
		dic.Add("55",new object[]{55,51,50,49,48});
		dic.Add("56",new object[]{56,52,51,50,49});
		dic.Add("57",new object[]{57,53,52,51,50});
		dic.Add("58",new object[]{58,54,53,52,51});
		dic.Add("59",new object[]{59,55,54,53,52});
		dic.Add("60",new object[]{60,56,55,54,53});
		data=dic;
	}
}

/// <summary>
/// Uses the same lookup pattern for eleven entries keyed "1" to "11", each with a type, rarity,
/// weight and reward value.
/// </summary>
public static class DB_turntable  {
	public static Dictionary<string,object[]> data;
	public static DB_turntable.Item getRow(string key)
	{
		object[] a=null;
		data.TryGetValue(key,out a);
		if (a == null) {
			return null;
		}
		return new DB_turntable.Item(a);
	}
	public class Item 
	{
		public object[] data;
		public Item(object[] data)
		{
			this.data=data;
		}
		public int id{
			get{
				return (int)data[0];
			}
		}
		public string type{
			get{
				return (string)data[1];
			}
		}
		public string rarity{
			get{
				return (string)data[2];
			}
		}
		public int weight{
			get{
				return (int)data[3];
			}
		}
		/// <summary>
		/// Unboxed as a float, so each row's literal needs the f suffix. The coin and plant rows
		/// hold negative values from -7 to -4, and the gem, speedup and drone rows hold positive
		/// values.
		/// </summary>
		public float rewards{
			get{
				return (float)data[4];
			}
		}
	}
	static DB_turntable()
	{
		Dictionary<string,object[]> dic=new Dictionary<string, object[]>();
		// In both the coin group and the plant group, weights halve with each rarity step: C is 8,
		// B is 4, A is 2 and S is 1. All eleven weights add up to 42, so row 1's weight of 8 is
		// 8/42 of the total.
		dic.Add("1",new object[]{1,"coin","C",8,-7f});
		dic.Add("2",new object[]{2,"coin","B",4,-6f});
		dic.Add("3",new object[]{3,"coin","A",2,-5f});
		dic.Add("4",new object[]{4,"coin","S",1,-4f});
		dic.Add("5",new object[]{5,"plant","C",8,-7f});
		dic.Add("6",new object[]{6,"plant","B",4,-6f});
		dic.Add("7",new object[]{7,"plant","A",2,-5f});
		dic.Add("8",new object[]{8,"plant","S",1,-4f});
		dic.Add("9",new object[]{9,"gem","S",2,10f});
		dic.Add("10",new object[]{10,"speedup","A",2,60f});
		dic.Add("11",new object[]{11,"drone","C",8,1f});
		data=dic;
	}
}
