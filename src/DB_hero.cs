/*
 * Holds a fixed table of sixty hero levels, built once in DB_hero's static constructor and keyed
 * by the level number written as a string. Each row is a raw object array. getRow wraps the array
 * for the requested key in a DB_hero_row, whose properties unbox typed values from fixed
 * positions. Only positions 0 to 2 (level, interval, power) have typed accessors; the remaining
 * fields are reachable only through the public data array.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public static class DB_hero {
    /// <summary>
    /// This field is public and writable, so any code can replace or edit the table after
    /// construction. Wrappers made by getRow read the stored arrays directly, so such edits show
    /// through rows already handed out.
    /// </summary>
    public static Dictionary<string, object[]> data;
    /// <summary>
    /// Looks the key up with the dictionary indexer, so a key outside "1" to "60" throws
    /// KeyNotFoundException and a null key throws ArgumentNullException; it never returns null. The
    /// key must match exactly, so "01" or " 1" will not find level 1. Each call builds a new
    /// wrapper around the same shared array.
    /// </summary>
    public static DB_hero_row getRow(string key) {
        return new DB_hero_row(data[key]);
    }
    /// <summary>
    /// Runs once, before the first access to data or getRow. Dictionary.Add throws on a repeated
    /// key, so a duplicated key line would make this initializer fail and leave DB_hero unusable
    /// for the rest of the run.
    /// </summary>
    static DB_hero() {
        Dictionary<string, object[]> d = new Dictionary<string, object[]>();
        // Position 0 is the level as an int and position 1 the interval as a float with the f
        // suffix; the row casts depend on both types. Power and the other large numbers are
        // strings, since later values such as the level 60 power of about 3.4e19 exceed the range
        // of long.
        d.Add("1",new object[]{1,1f,"10","1|10","4.12688","100","H1","-24,50","0x2a69f4","01"});
        d.Add("2",new object[]{2,0.96f,"16","2|10","9.28548","1548.825","H9","-23,73","0xb1da50","07"});
        d.Add("3",new object[]{3,0.92f,"25","3|5","19.60268","6969.7125","H3","-23,58","0x97da32","15"});
        d.Add("4",new object[]{4,0.88f,"42","1|11","41.2688","18539.43525","H5","-21,45","0xffdb3b","32"});
        d.Add("5",new object[]{5,0.84f,"75","2|11","86.66448","49314.588","H50","-24,46","0x48f1a9","05"});
        d.Add("6",new object[]{6,0.81f,"140","3|5.5","181.58272","131176.18455","H6","-36,48","0xf85734","04"});
        d.Add("7",new object[]{7,0.78f,"293","1|12","380.70468","348928.58895","H4","-15,59","0xff9baf","14"});
        d.Add("8",new object[]{8,0.75f,"601","2|12","798.55128","928149.90205","H2","-24,52","0xa65abf","16"});
        d.Add("9",new object[]{9,0.72f,"1214","3|6","1676.545","2468878.6775","H10","-8,36","0xfdf377","06"});
        d.Add("10",new object[]{10,0.69f,"2536","1|13","3520.22864","6567217.28215","H8","-26,53","0xb3d75d","24"});
        // From level 11 on, each row carries an extra integer at position 6. This puts the sprite
        // id, offsets, colour and sound id one place later than in rows 1 to 10, but the typed
        // accessors only read positions 0 to 2 and are unaffected.
        d.Add("11",new object[]{11,0.67f,"5307","2|13","7392.2738","17468797.57815",6,"H13","-54,46","0x83d177","17"});
        d.Add("12",new object[]{12,0.65f,"11615.83","3|6.5","15523.25912","46467000.959",8,"H18","-41,65","0xffd935","22"});
        d.Add("13",new object[]{13,0.63f,"24392.72","1|14","32598.22512","123602221.7249",10,"H11","-23,28","0x86d56b","08"});
        d.Add("14",new object[]{14,0.61f,"51224.712","2|14","68455.65372","328781909.0861",13,"H33","-13,21","0xfb8034","33"});
        d.Add("15",new object[]{15,0.6f,"107572.732","3|7","143756.76964","874559877.6321",17,"H14","55,47","0x81ba2d","11"});
        d.Add("16",new object[]{16,0.59f,"225903.574","1|15","301888.49404","2326329273.75795",22,"H30","-52,66","0xfa6645","23"});
        d.Add("17",new object[]{17,0.58f,"474396.564","2|15","633965.11528","6188035867.22555",30,"H28","-30,54","0x51baa6","29"});
        d.Add("18",new object[]{18,0.57f,"996232.366","3|7.5","1331326.3294","16460175406.5515",40,"H29","-39,54","0xfacd26","28"});
        d.Add("19",new object[]{19,0.56f,"2092088.91","1|16","2795784.77588","43784066580.601",50,"H38","-63,74","0xe27f2d","39"});
        // Some offset strings hold four or six numbers instead of two, so code that splits them on
        // commas must not assume a single pair.
        d.Add("20",new object[]{20,0.55f,"4393386.188","2|16","5871147.1008","116465617103.841",60,"H49","-77,55,-61,56","0xf9c63a","50"});
        d.Add("21",new object[]{21,0.54f,"9226110.158","3|8","12329408.91168","309798541495.659",80,"H7","-19,42","0x41b3ea","19"});
        d.Add("22",new object[]{22,0.53f,"19374831.018","1|17","25891758.30184","824064120378.02",100,"H31","-38,24","0xf76b20","27"});
        d.Add("23",new object[]{23,0.52f,"40687144.824","2|17","54372692.22752","2192010560204.87",130,"H19","-15,21","0xf2d367","10"});
        d.Add("24",new object[]{24,0.51f,"85443003.712","3|8.5","114182653.05876","5830748090144.67",160,"H12","-26,40","0xc66fa8","30"});
        d.Add("25",new object[]{25,0.51f,"179430308.632","1|17.5","239783571.11388","15509789919784.9",200,"H21","-45,32","0xc1dde9","21"});
        d.Add("26",new object[]{26,0.51f,"376803646.872","2|17.5","503545498.4106","41256041186627.2",240,"H27","-68,39","0xf6c216","03"});
        d.Add("27",new object[]{27,0.51f,"791287659.268","3|8.5","1057445546.1464","109741069556429",290,"H15","-36,48","0xe585bc","13"});
        d.Add("28",new object[]{28,0.51f,"1661704084.672","1|18","2220635646.90744","291911245020100",340,"H23","-31,68","0xfe98c1","12"});
        d.Add("29",new object[]{29,0.51f,"3489578577.602","2|18","4663334858.29928","776483911753466",400,"H26","29,56","0x7e88ad","02"});
        d.Add("30",new object[]{30,0.51f,"7328115014.324","3|9","9793003202.0158","2065447205264220",460,"H44","-25,36","0xa15c54","45"});
        d.Add("31",new object[]{31,0.51f,"15389041529.662","1|18.5","20565306723.7173","5494089566002820",530,"H54","-55,182","0x8e6593","54"});
        d.Add("32",new object[]{32,0.51f,"32316987211.558","2|18.5","43187144119.7032","14614278245567600",600,"H16","3,88","0x6e1d1e","31"});
        d.Add("33",new object[]{33,0.51f,"67865673145.004","3|9","90693002651.3767","38873980133209600",680,"H17","4,99","0xe45f61","09"});
        d.Add("34",new object[]{34,0.51f,"142517913605.136","1|19","190455305567.272","103404787154337000",760,"H20","-9,113","0xd35764","25"});
        d.Add("35",new object[]{35,0.51f,"299287618570.158","2|19","399956141690.859","275056733830538000",850,"H34","-34,58,-3,52,-39,37","0xcc2e26","35"});
        d.Add("36",new object[]{36,0.51f,"628503998998.064","3|9.5","839907897549.875","731650911989230000",940,"H36","-23,70","0xffd937","37"});
        d.Add("37",new object[]{37,0.51f,"1319858397895.8","1|19.5","1763806584855","1946191425891400000",1040,"H46","-22,28","0xcc2f27","47"});
        d.Add("38",new object[]{38,0.51f,"2771702635582","2|19.5","3703993828196","5176869192871100000",1140,"H48","-72,80","0x3aa6ce","49"});
        d.Add("39",new object[]{39,0.51f,"5820575534722.2","3|9.5","7778387039211.6","13770472053037100000",1250,"H52","50,63,-57,43","0x3095cb","52"});
        d.Add("40",new object[]{40,0.51f,"12223208622916.2","1|20","16334612782345.2","36629455661078600000",1360,"H43","-70,100","0xfd8187","44"});
        d.Add("41",new object[]{41,0.51f,"25668738108123.6","2|20","34302686842924.5","97434352058469000000",1480,"H41","-35,24","0xf6e08b","42"});
        d.Add("42",new object[]{42,0.51f,"53904350027060.4","3|10","72035642370142.5","259175376475527000000",1600,"H51","-8,30","0x53f8ee","51"});
        d.Add("43",new object[]{43,0.51f,"113199135056826","1|20.5","151274848977300","689406501424901000000",1730,"H53","-80,98","0x5fb4ff","53"});
        // From this row on, the value at position 5 is written in exponent notation, so any parser
        // for it has to accept forms like "1.83382129379023e+21".
        d.Add("44",new object[]{44,0.51f,"237718183619334","2|20.5","317677182852330","1.83382129379023e+21",1860,"H24","-65,37","0x80f4ff","18"});
        d.Add("45",new object[]{45,0.51f,"499208185600602","3|10","667122083989893","4.87796464148203e+21",2000,"H25","24,68","0xf99fdb","26"});
        d.Add("46",new object[]{46,0.51f,"1048337189761260","1|21","1400956376378770","1.29753859463422e+22",2140,"H55","0,34","0x54f4f6","55"});
        d.Add("47",new object[]{47,0.51f,"2201508098498650","2|21","2942008390395420","3.45145266172703e+22",2290,"H45","-27,114","0x2fabeb","46"});
        d.Add("48",new object[]{48,0.51f,"4623167006847160","3|10.5","6178217619830380","9.18086408019389e+22",2440,"H37","-36,53","0xff5d2b","38"});
        d.Add("49",new object[]{49,0.51f,"9708650714379030","1|21.5","12974257001643800","2.44210984533157e+23",2600,"H56","-14,112","0xc8ee63","56"});
        d.Add("50",new object[]{50,0.51f,"20388166500196000","2|21.5","27245939703452000","6.49601218858199e+23",2760,"H39","-43,106","0xe19bde","40"});
        d.Add("51",new object[]{51,0.51f,"42815149650411500","3|10.5","57216473377249100","1.72793924216281e+24",2930,"H58","-63,100","0x5fb4ff","58"});
        d.Add("52",new object[]{52,0.51f,"89911814265864200","1|22","120154594092223000","4.59631838415307e+24",3100,"H42","-34,99","0x5fb4ff","43"});
        d.Add("53",new object[]{53,0.51f,"188814809958315000","2|22","252324647593669000","1.22262069018472e+25",3280,"H57","-27,25","0xe7daa5","57"});
        d.Add("54",new object[]{54,0.51f,"396511100912461000","3|11","529881759946704000","3.25217103589135e+25",3460,"H47","-62,44","0xea5016","48"});
        d.Add("55",new object[]{55,0.51f,"832673311916169000","1|22.5","1112751695888080000","8.65077495547099e+25",3650,"H60","-73,50","0xf0642c","59"});
        d.Add("56",new object[]{56,0.51f,"1748613955023950000","2|22.5","2336778561364970000","2.30110613815528e+26",3840,"H59","-12,35","0xd8c665","60"});
        d.Add("57",new object[]{57,0.51f,"3672089305550300000","3|11","4907234978866430000","6.12094232749305e+26",4040,"H22","-62,48","0xfc4d84","20"});
        d.Add("58",new object[]{58,0.51f,"7711387541655640000","1|23","10305193455619500000","1.62817065911315e+27",4240,"H35","-57,41","0x9c69df","36"});
        d.Add("59",new object[]{59,0.51f,"16193913837476800000","2|23","21640906256801000000","4.33093395324098e+27",4350,"H40","-88,62,29,62","0x39d5fc","41"});
        d.Add("60",new object[]{60,0.51f,"34007219058701400000","3|11.5","45445903139282000000","1.1520284315621e+28",4460,"H32","-54,53,11,42","0xf6c216","34"});
        // The table is assigned to data only after every row has been added.
        data=d;
    }
}
/// <summary>
/// A thin view over one table row; it keeps a reference to the row's array rather than a copy.
/// </summary>
public class DB_hero_row {
    public object[] data;
    public DB_hero_row(object[] data) {
        this.data=data;
    }
    /// <summary>
    /// Unboxes position 0. This works only because the table stores int literals there; a boxed
    /// value of any other numeric type would throw InvalidCastException.
    /// </summary>
    public int level { get{return (int)data[0];} }
    /// <summary>
    /// The interval shrinks from 1 at level 1 by 0.04 per step to 0.84 at level 5, then by smaller
    /// steps, and stays at 0.51 from level 24 to 60. Unboxing needs a boxed float, so an entry
    /// written without the f suffix would be a double and throw here.
    /// </summary>
    public float cd { get{return (float)data[1];} }
    /// <summary>
    /// Returned as the raw string, for example "10" at level 1 and "11615.83" at level 12, so
    /// callers must parse it themselves. It grows to "34007219058701400000" at level 60, which is
    /// beyond long.MaxValue, so parsing needs double or another wide type.
    /// </summary>
    public string power { get{return (string)data[2];} }
}
