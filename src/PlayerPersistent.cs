/*
 * Keeps the player's saved data in PlayerPrefs behind properties that load lazily and write
 * through. Each backing field starts at a marker value (null, -1, -2, 0, year 1 or a false init
 * flag) that its getter reads as not loaded, and the first get fills it from PlayerPrefs with a
 * default. Every setter updates the field and the stored key at once. Integer arrays are stored as
 * comma-joined text and dictionaries as JSON through JasonUtilityHelper. The quest, hero-history
 * and achievement methods change the cached dictionary, then assign it to its own property so the
 * setter saves it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using UnityEngine;
using System.Linq;
using System.Text;
using Random = UnityEngine.Random;

public class PlayerPersistent : MonoBehaviour
{
    private string _nickname;
    public string nickname
    {
        get
        {
            // The flag is set before a nickname is chosen; with no saved key, a random nickname
            // goes through the setter, so it is written to PlayerPrefs and the same name comes
            // back on later launches.
            if(!_nicknameInit)
            {
                _nicknameInit = true;
                if (!PlayerPrefs.HasKey("nickname"))
                {
                    nickname = Utils.GetRandomNickname();
                }
                else
                {
                    _nickname = PlayerPrefs.GetString("nickname", "");
                }
            }
            Debug.Log("_nickname " + _nickname);
            return _nickname;
        }
        set
        {
            _nickname = value;
            PlayerPrefs.SetString("nickname", value);
        }
    }
    
    private bool _nicknameInit;
    private string _uid;
    public string uid
    {
        get
        {
            // Reads an empty string when no uid is saved; the setter also sets the flag, so a get
            // after an assignment returns that value without reading PlayerPrefs.
            if(!_uidInit)
            {
                _uidInit = true;
                _uid = PlayerPrefs.GetString("uid", "");
            }
            return _uid;
        }
        set
        {
            _uidInit = true;
            _uid = value;
            PlayerPrefs.SetString("uid", value);
        }
    }
    
    private bool _uidInit;
    /// <summary>
    /// -1 marks the amount as not loaded. Coins are kept as decimal text rather than with SetInt,
    /// so values beyond the int range survive; a missing key starts the player at 1000, and
    /// BigInteger.Parse throws on text that is not a whole number.
    /// </summary>
    private BigInteger _coins = -1;
    public BigInteger coins
    {
        get
        {
			if(_coins == -1)
			{
                _coins = BigInteger.Parse(PlayerPrefs.GetString("coins", "1000"));
			}
            return _coins;
        }
        set
        {
            _coins = value;
            PlayerPrefs.SetString("coins", _coins.ToString());
        }
    }
    
    private int _gems = -1;
    public int gems
    {
        get
        {
			if(_gems == -1)
			{
                _gems = PlayerPrefs.GetInt("gems", 0);
			}
            return _gems;
        }
        set
        {
            _gems = value;
            PlayerPrefs.SetInt("gems", _gems);
        }
    }
    /// <summary>
    /// 0 marks not loaded, so level and the wave below start at 1 when nothing is saved; a stored 0
    /// is read back from PlayerPrefs on every get.
    /// </summary>
    private int _level;
    public int level
    {
        get
        {
            if(_level == 0)
            {
                _level = PlayerPrefs.GetInt("level", 1);
            }
            return _level;
        }
        set
        {
            _level = value;
            PlayerPrefs.SetInt("level", _level);
        }
    }
    
    private int _wave;
    public int wave
    {
        get
        {
            if(_wave == 0)
            {
                _wave = PlayerPrefs.GetInt("wave", 1);
            }
            return _wave;
        }
        set
        {
            _wave = value;
            PlayerPrefs.SetInt("wave", _wave);
        }
    }
    private int _spinADCount = -1;
    public int spinADCount
    {
        get
        {
			if(_spinADCount == -1)
			{
                _spinADCount = PlayerPrefs.GetInt("spinADCount", 0);
			}
            return _spinADCount;
        }
        set
        {
            _spinADCount = value;
            PlayerPrefs.SetInt("spinADCount", _spinADCount);
        }
    }
    private DateTime _spinADResetTime;
    private bool _spinADResetTimeInit;
    /// <summary>
    /// A missing key yields the default text, which the invariant culture reads month first as 1
    /// January 1970.
    /// </summary>
    public DateTime spinADResetTime
    {
        get
        {
            if (!_spinADResetTimeInit)
            {
                _spinADResetTimeInit = true;
                // If parsing fails, TryParse leaves the field at DateTime.MinValue. The text is
                // written and read with the invariant culture, so a change of the device locale
                // does not change how a saved value parses.
                DateTime.TryParse(PlayerPrefs.GetString("spinADResetTime", "1/1/1970"),
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out _spinADResetTime);
            }

            return _spinADResetTime;
        }
        set
        {
            _spinADResetTime = value;
            PlayerPrefs.SetString("spinADResetTime", _spinADResetTime.ToString(CultureInfo.InvariantCulture));
        }
    }
    /// <summary>
    /// With nothing saved, the getter returns twelve entries, five 0 then seven -1, without storing
    /// them. The setter saves e.g. {0,3,-1} as "0,3,-1", which the getter splits and parses back;
    /// int.Parse throws if a piece is not an integer. The cached array is handed out, so changing
    /// an element in place is not saved until the array is assigned again.
    /// </summary>
    private int[] _heroIDs;
    public int[] heroIDs
    {
        get
        {
            if(_heroIDs == null)
            {
                string heroids = PlayerPrefs.GetString("heroIDs");
                if (string.IsNullOrEmpty(heroids))
                {
                    _heroIDs = new int[]{0,0,0,0,0 , -1, -1, -1, -1, -1, -1, -1};
                    return _heroIDs;
                }
                _heroIDs = heroids.Split(',').Select(item => int.Parse(item)).ToArray();
            }
            return _heroIDs;
        }
        set
        {
            _heroIDs = value;
            StringBuilder stri = new StringBuilder();
            foreach (var item in _heroIDs)
            {
                stri.Append(item.ToString());
            }
            var str = string.Join(",", _heroIDs);
            PlayerPrefs.SetString("heroIDs", str);
        }
    }
    
    private int[] _pot2;
    public int[] pot2
    {
        get
        {
            if(_pot2 == null)
            {
                string heroids = PlayerPrefs.GetString("pot2");
                // An empty array is saved as the empty string; this check maps it back to an empty
                // array, since splitting "" gives one empty piece that int.Parse would reject.
                if (string.IsNullOrEmpty(heroids))
                {
                    _pot2 = new int[0];
                    return _pot2;
                }
                _pot2 = heroids.Split(',').Select(item => int.Parse(item)).ToArray();
            }
            return _pot2;
        }
        set
        {
            _pot2 = value;
            StringBuilder stri = new StringBuilder();
            foreach (var item in _pot2)
            {
                stri.Append(item.ToString());
            }
            var str = string.Join(",", _pot2);
            PlayerPrefs.SetString("pot2", str);
        }
    }

    private int[] _pot3;
    public int[] pot3
    {
        get
        {
            if (_pot3 == null)
            {
                string heroids = PlayerPrefs.GetString("pot3");
                // Same round trip as pot2: an empty array is stored as "" and read back as empty.
                if (string.IsNullOrEmpty(heroids))
                {
                    _pot3 = new int[0];
                    return _pot3;
                }
                _pot3 = heroids.Split(',').Select(item => int.Parse(item)).ToArray();
            }
            return _pot3;
        }
        set
        {
            _pot3 = value;
            StringBuilder stri = new StringBuilder();
            foreach (var item in _pot3)
            {
                stri.Append(item.ToString());
            }
            var str = string.Join(",", _pot3);
            PlayerPrefs.SetString("pot3", str);
        }
    }
    
	private int _heroMaxLv;
    public int heroMaxLv
    {
        get
        {
			if(_heroMaxLv == 0)
			{
                _heroMaxLv = PlayerPrefs.GetInt("heroMaxLv", 1);
			}
            return _heroMaxLv;
        }
        set
        {
            _heroMaxLv = value;
            PlayerPrefs.SetInt("heroMaxLv", _heroMaxLv);
        }
    }

    private int _droneUnlocked = -1;
    public int droneUnlocked
    {
        get
        {
            if (_droneUnlocked == -1)
            {
                _droneUnlocked = PlayerPrefs.GetInt("droneUnlocked", 0);
            }

            return _droneUnlocked;
        }
        set
        {
            _droneUnlocked = value;
            PlayerPrefs.SetInt("droneUnlocked", _droneUnlocked);
        }
    }

    /// <summary>
    /// JsonUtility does not serialize a Dictionary itself, so the map is wrapped in
    /// JasonUtilityHelper for saving and turned back with ToDictionary; "{}" is read when nothing
    /// is saved. As with the other dictionaries, changed entries are stored only once the property
    /// is assigned.
    /// </summary>
    private Dictionary<int, int> _heroBuyTimes;
    public Dictionary<int, int> heroBuyTimes
    {
        get
        {
            if (_heroBuyTimes == null)
            {
                _heroBuyTimes = JsonUtility.FromJson<JasonUtilityHelper<int, int>>(PlayerPrefs.GetString("heroBuyTimes", "{}"))
                    .ToDictionary();
            }

            return _heroBuyTimes;
        }
        set
        {
            _heroBuyTimes = value;
            PlayerPrefs.SetString("heroBuyTimes", JsonUtility.ToJson(new JasonUtilityHelper<int, int>(value)));
        }
    }
    private DateTime _lastPlayTime;
    private bool _lastPlayTimeInit;
    public DateTime lastPlayTime
    {
        get
        {
            if ( !_lastPlayTimeInit)
            {
                _lastPlayTimeInit = true;
                // Unlike the other dates, a missing key gives year 1 (DateTime.MinValue) instead
                // of 1970, so the "1/1/1970" default here is never used; a saved but unparsable
                // value also ends at MinValue.
                if (PlayerPrefs.HasKey("lastPlayTime"))
                {
                    DateTime.TryParse(PlayerPrefs.GetString("lastPlayTime", "1/1/1970"),
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out _lastPlayTime);
                }
                else
                {
                    _lastPlayTime = new DateTime(1, 1, 1);
                }
            }

            return _lastPlayTime;
        }
        set
        {
            _lastPlayTime = value;
            PlayerPrefs.SetString("lastPlayTime", _lastPlayTime.ToString(CultureInfo.InvariantCulture));
        }
    }
    
    private DateTime _lastGiftPlantTime;
    private bool _lastGiftPlantTimeInit;
    public DateTime lastGiftPlantTime
    {
        get
        {
            // Loads like spinADResetTime: a missing key gives 1 January 1970, unparsable text
            // gives DateTime.MinValue.
            if (!_lastGiftPlantTimeInit)
            {
                _lastGiftPlantTimeInit = true;
                DateTime.TryParse(PlayerPrefs.GetString("lastGiftPlantTime", "1/1/1970"),
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out _lastGiftPlantTime);
            }

            return _lastGiftPlantTime;
        }
        set
        {
            _lastGiftPlantTime = value;
            PlayerPrefs.SetString("lastGiftPlantTime", _lastGiftPlantTime.ToString(CultureInfo.InvariantCulture));
        }
    }
    
    /// <summary>
    /// Maps each quest to its progress count, with -1 marking the quest as completed;
    /// AddQuestProgress and MarkQuestCompleted keep that meaning.
    /// </summary>
    private Dictionary<QuestData.EQuest, int> _dailyQuests;
    public Dictionary<QuestData.EQuest, int> dailyQuests
    {
        get
        {
            if (_dailyQuests == null)
            {
                _dailyQuests = JsonUtility
                    .FromJson<JasonUtilityHelper<QuestData.EQuest, int>>(
                        PlayerPrefs.GetString("dailyQuests", "{}")).ToDictionary();
            }
            return _dailyQuests;
        }
        set
        {
            _dailyQuests = value;
            PlayerPrefs.SetString("dailyQuests",
                JsonUtility.ToJson(new JasonUtilityHelper<QuestData.EQuest, int>(value)));
        }
    }

    private Dictionary<int, int> _heroesGotHistory;

    public Dictionary<int, int> heroesGotHistory
    {
        get
        {
            if (_heroesGotHistory == null)
            {
                _heroesGotHistory = JsonUtility
                    .FromJson<JasonUtilityHelper<int, int>>(
                        PlayerPrefs.GetString("heroesGotHistory", "{}")).ToDictionary();
            }

            return _heroesGotHistory;
        }
        set
        {
            _heroesGotHistory = value;
            PlayerPrefs.SetString("heroesGotHistory",
                JsonUtility.ToJson(new JasonUtilityHelper<int, int>(value)));
        }
    }
    
    private Dictionary<int, int> _achievementsClaimed;

    public Dictionary<int, int> achievementsClaimed
    {
        get
        {
            if (_achievementsClaimed == null)
            {
                _achievementsClaimed = JsonUtility
                    .FromJson<JasonUtilityHelper<int, int>>(
                        PlayerPrefs.GetString("achievementsClaimed", "{}")).ToDictionary();
            }

            return _achievementsClaimed;
        }
        set
        {
            _achievementsClaimed = value;
            PlayerPrefs.SetString("achievementsClaimed",
                JsonUtility.ToJson(new JasonUtilityHelper<int, int>(value)));
        }
    }

    /// <summary>
    /// -2 marks not loaded, so -1 remains usable as a stored count; a missing key reads as 0.
    /// </summary>
    private int _ratingsRejected = -2;

    public int ratingsRejected
    {
        get
        {
            if (_ratingsRejected == -2)
            {
                _ratingsRejected = PlayerPrefs.GetInt("ratingsRejected", 0);
            }

            return _ratingsRejected;
        }
        set
        {
            _ratingsRejected = value;
            PlayerPrefs.SetInt("ratingsRejected", value);
        }
    }

    /// <summary>
    /// Year 1 doubles as the not-loaded marker, so assigning any date in year 1 makes the next get
    /// read PlayerPrefs again.
    /// </summary>
    private DateTime _ratingsRejectDate = new DateTime(1, 1, 1);

    public DateTime ratingsRejectDate
    {
        get
        {
            // Year 1 means not loaded. DateTime.Parse throws on unparsable text, unlike the
            // TryParse used by the other dates; like them, the text is in the invariant culture.
            if (_ratingsRejectDate.Year == 1)
            {
                _ratingsRejectDate =
                    DateTime.Parse(PlayerPrefs.GetString("ratingsRejectDate", "1/1/1970"), CultureInfo.InvariantCulture);
            }

            return _ratingsRejectDate;
        }
        set
        {
            _ratingsRejectDate = value;
            PlayerPrefs.SetString("ratingsRejectDate", value.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Stored as 1 or 0 in an int, with -1 meaning not loaded; any saved value other than 1 reads
    /// as false.
    /// </summary>
    private int _gmEd = -1;
    public bool GMed
    {
        get
        {
            if (_gmEd < 0)
            {
                _gmEd = PlayerPrefs.GetInt("GMed", 0);
            }

            return _gmEd == 1;
        }
        set
        {
            _gmEd = value ? 1 : 0;
            PlayerPrefs.SetInt("GMed", _gmEd);
        }
    }
    
    public void AddQuestProgress(QuestData.EQuest type, int inc = 1)
    {
        int p;
        // TryGetValue leaves p at 0 for a quest with no entry, so the first call stores inc; a
        // completed quest holds -1 and is left unchanged with no event. For example, progress 2
        // with inc 1 becomes 3.
        dailyQuests.TryGetValue(type, out p);
        if (p >= 0)
        {
            dailyQuests[type] = p + inc;
            // Assigning the dictionary to its own property runs the setter, which serializes the
            // whole map to PlayerPrefs; without it the change would stay in memory only.
            dailyQuests = dailyQuests;
            Context.eventCenter.updateRedDotEvent.Invoke();
        }
    }

    /// <summary>
    /// Returns 0 for a quest with no entry and -1 for a completed one.
    /// </summary>
    public int GetQuestProgress(QuestData.EQuest type)
    {
        int p;
        dailyQuests.TryGetValue(type, out p);
        return p;
    }

    public void MarkQuestCompleted(QuestData.EQuest type)
    {
        // Overwrites any progress with -1, which AddQuestProgress then skips; the change is saved
        // but no red-dot event is raised.
        dailyQuests[type] = -1;
        dailyQuests = dailyQuests;
    }
    
    public void AddHeroGotHistory(int id, int inc = 1)
    {
        int p;
        // Unlike quests there is no completed marker here: a missing id starts from 0, so two
        // calls with the default inc give 2, and every call saves and raises the red-dot event.
        heroesGotHistory.TryGetValue(id, out p);
        heroesGotHistory[id] = p + inc;
        heroesGotHistory = heroesGotHistory;
        Context.eventCenter.updateRedDotEvent.Invoke();
    }
    
    public void MarkAchievementClaimed(int id, int sub)
    {
        // Replaces any earlier value for id with sub rather than adding to it;
        // GetAchievementClaimed returns 0 for an id never marked.
        achievementsClaimed[id] = sub;
        achievementsClaimed = achievementsClaimed;
    }
    
    public int GetHeroesGotHistory(int id)
    {
        int p;
        heroesGotHistory.TryGetValue(id, out p);
        return p;
    }
    
    public int GetAchievementClaimed(int id)
    {
        int p;
        achievementsClaimed.TryGetValue(id, out p);
        return p;
    }
}
