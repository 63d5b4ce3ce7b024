/*
 * Holds the player's coin and gem balances, timers and shop pricing as static state mirrored into
 * Context.persistent. It also drives the per-frame timing for the rage boost, gift drops, the
 * drone and the shop ad cooldown. Init must run first to copy balances and max hero level out of
 * persistent storage and restore the shop ad timestamp from PlayerPrefs; Update is then called
 * each frame with the frame delta in seconds. Each currency change writes the new balance back to
 * persistent storage and fires the update events, passing the previous value to the one-argument
 * event. Prices, purchase types and offline earnings all key off myMaxHeroLv and the shop tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text;
using DG.Tweening;
using RSG;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GameData
{
    /// <summary>
    /// How a hero can be bought in the shop; GetHeroPurchaseType maps the table codes M, AD and G
    /// to coin, ad and gem, and anything else to none.
    /// </summary>
    public enum PurchaseType
    {
        none,
        coin,
        ad,
        gem
    }

    /// <summary>
    /// BigInteger so the balance is not capped at a fixed integer width while prices grow
    /// geometrically.
    /// </summary>
    public static BigInteger myCoins;
    public static DateTime buyBtnGreyTime;
    public static int myGems = 0;
    public static int myMaxHeroLv = 1;

    /// <summary>
    /// Remaining rage-boost time in milliseconds; Update counts it down and addAngryTime adds to
    /// it, capped at Constant.maxAngryTime.
    /// </summary>
    public static float _angryTime = 0.0f;

    // 无人机广告出现的时间CD
    public static float _wuRenJiTime = 20000f;

    /// <summary>
    /// Update writes lastPlayTime and rechecks the shop ad cooldown once per this many seconds of
    /// unpaused time, not every frame.
    /// </summary>
    private static float _persistentUpdateInterval = 5.0f;
    private static float _persistentUpdateElapsed = 0.0f;

    public static void Init()
    {
        myCoins = Context.persistent.coins;
        myGems = Context.persistent.gems;
        myMaxHeroLv = Context.persistent.heroMaxLv;

        // The timestamp is stored as an invariant-culture string; the default is far in the past,
        // so a first launch normally starts outside the cooldown.
        _shopADTime = DateTime.Parse(PlayerPrefs.GetString("shopADTime", "1/1/1970"), CultureInfo.InvariantCulture);
        // Cached so Update can see the moment the cooldown ends and fire shopADCDOverEvent once.
        _shopADInCD = ShopADInCD();

        Debug.Log($"lang:{Application.systemLanguage}");

        SdkFenvaDex.GetInstance().SetUserID(Context.persistent.uid);

        // Players already at the drone unlock level get the flag set on load, so Update's drone
        // check is not blocked by a missing flag.
        if (Context.persistent.heroMaxLv >= Constant.unlockDroneLevel)
            Context.persistent.droneUnlocked = 1;
    }

    public static void Update(float dt)
    {
        // While timeScale is 0 nothing here advances: the rage timer, gift drops and the drone all
        // freeze.
        if (Time.timeScale == 0)
        {
            return;
        }

        // Accumulates dt and acts once the sum passes the interval; resetting to zero drops any
        // overshoot.
        if ((_persistentUpdateElapsed += dt) > _persistentUpdateInterval)
        {
            _persistentUpdateElapsed = 0.0f;
            Context.persistent.lastPlayTime = DateTime.Now;
            // Rechecked only while cached as in cooldown, so the over event fires on the change
            // from true to false and not on every check.
            if (_shopADInCD)
            {
                _shopADInCD = ShopADInCD();
                if (!_shopADInCD)
                {
                    Context.eventCenter.shopADCDOverEvent.Invoke();
                }
            }
        }


        if (_angryTime > 0)
        {
            // dt is in seconds and _angryTime in milliseconds, hence the factor of 1000.
            _angryTime -= dt * 1000;
            if (!UIHome.inst.angryTime.IsActive())
            {
                UIHome.inst.angryTime.gameObject.SetActive(true);
            }

            // Passes whole seconds rounded up, so 1500 ms left shows as 2 and the label does not
            // read 0 while time remains.
            UIHome.inst.angryTime.text = Utils.FormatMS((int) Math.Ceiling(_angryTime / 1000));
        }
        else
        {
            UIHome.inst.angryTime.gameObject.SetActive(false);
        }

        // Drops happen only when a board slot holds 0 and no guide is running. While either pot
        // queue has entries, dropPot is called; only when both are empty does the timed gift come,
        // after giftPlantInterval milliseconds since the last gift. At most one dropPot call
        // happens per Update.
        if (findVacantPlace() >= 0 && !GuideMgr.isActivating)
        {
            if (Context.persistent.pot3.Length > 0 || Context.persistent.pot2.Length > 0)
            {
                HeroMgr.dropPot();
            }
            else if ((DateTime.Now - Context.persistent.lastGiftPlantTime).TotalMilliseconds > _GetGiftPlantInterval())
            {
                Debug.Log("airdrop");
                Context.persistent.lastGiftPlantTime = DateTime.Now;
                HeroMgr.dropPot();
            }
        }

        //红包无人机
        if ((_wuRenJiTime += dt * 1000) > Constant.wuRenJiInterval)
        {
            // The drone timer counts up in milliseconds. Once past wuRenJiInterval every branch
            // below returns without changing it, so these checks repeat each frame until
            // resetWuRenJi sets it back to zero; recording mode, a locked drone or a low max level
            // suppress it.
            if (Constant.recording)
            {
                return;
            }

            if (Context.persistent.droneUnlocked == 0)
                return;

            if (Context.persistent.heroMaxLv < Constant.unlockDroneLevel)
            {
                return;
            }

            // Only shows the container when hidden; since the timer stays above the threshold,
            // hiding the container again brings it back next frame unless resetWuRenJi was called.
            if (UIHome.inst.droneContainer.activeSelf)
            {
                return;
            }
            else
            {
                UIHome.inst.droneContainer.SetActive(true);
                return;
            }
        }
    }

    private static int _GetGiftPlantInterval()
    {
        return Constant.giftPlantInterval;
    }

    /// <summary>
    /// Updates the live and persisted balance, then notifies listeners; the one-argument event gets
    /// the balance before the change so they can compare old and new values.
    /// </summary>
    public static void AddCoins(BigInteger v)
    {
        var old = myCoins;
        myCoins += v;
        Context.persistent.coins = myCoins;
        Context.eventCenter.coinsUpdateEvent1.Invoke(old);
        Context.eventCenter.coinsUpdateEvent.Invoke();
        AudioPlayer.PlaySound("coin", 1f, null);
    }

    /// <summary>
    /// Same sequence as AddCoins for gems; additions whose source is "GM" skip the analytics event,
    /// while other sources are logged with the amount and the new balance.
    /// </summary>
    public static void AddGems(int v, string from)
    {
        int old = myGems;
        myGems += v;
        Context.persistent.gems = myGems;
        Context.eventCenter.gemsUpdateEvent1.Invoke(old);
        Context.eventCenter.gemsUpdateEvent.Invoke();
        AudioPlayer.PlaySound("gem", 1f, null);

        if (from != "GM")
            Context.LogEvent("gt_get_coins",
                "coin_type",
                "gem",
                "method",
                from,
                "coin_num",
                v,
                "coin_left",
                myGems
            );
        ;
    }

    /// <summary>
    /// Does no balance check, so callers such as unlockGrid must compare myCoins first; events fire
    /// in the reverse order of AddCoins and no sound plays.
    /// </summary>
    public static void SpendCoins(BigInteger v)
    {
        var old = myCoins;
        myCoins -= v;

        Context.persistent.coins = myCoins;

        Context.eventCenter.coinsUpdateEvent.Invoke();
        Context.eventCenter.coinsUpdateEvent1.Invoke(old);
    }

    /// <summary>
    /// Deducts only when the balance covers v. On success the one-argument event gets the pre-spend
    /// balance, myGems + v, and the spend is logged; otherwise a no-gems toast shows and nothing
    /// changes.
    /// </summary>
    public static bool SpendGems(int v, string from)
    {
        if (myGems >= v)
        {
            myGems -= v;
            Context.persistent.gems = myGems;
            Context.eventCenter.gemsUpdateEvent.Invoke();
            Context.eventCenter.gemsUpdateEvent1.Invoke(myGems + v);
            Context.LogEvent("gt_cost_coins",
                "coin_type",
                "gem",
                "method",
                from,
                "coin_num",
                v,
                "coin_left",
                myGems
            );
            return true;
        }
        else
        {
            UIToast.Show(Texts.NoGems);
            return false;
        }
    }

    /// <summary>
    /// Restarting from zero means the drone reappears only after another full wuRenJiInterval of
    /// unpaused time.
    /// </summary>
    public static void resetWuRenJi()
    {
        Debug.Log("resetWuRenJi");
        //红包无人机
        _wuRenJiTime = 0;
    }


    public static float getAngryTime()
    {
        return _angryTime;
    }

    /// <summary>
    /// time is in seconds, default 30, converted to milliseconds and added to what remains, then
    /// capped; 20 s left plus 30 s gives 50000 ms unless maxAngryTime is lower. The item event logs
    /// a count of one whatever the duration.
    /// </summary>
    public static void addAngryTime(string from, float time = 30f)
    {
        _angryTime += time * 1000;
        if (_angryTime > Constant.maxAngryTime)
        {
            _angryTime = Constant.maxAngryTime;
        }

        Context.LogEvent("gt_get_item",
            "item_type", "angry",
            "item_name", "angry",
            "method", from,
            "item_num", "1"
        );
    }

    /// <summary>
    /// Estimates offline income for mins minutes. The base rate is the highest current price among
    /// heroes from ten below the shop focus hero up to it, divided by 3000 and floored at 1. Each
    /// started hour uses a decaying multiplier from coefficients (50, 30, 20 down to 2, then 1),
    /// and the last hour counts only its elapsed fraction. The hourly total is then added once per
    /// occupied board slot, shrunk for lower-level heroes.
    /// </summary>
    public static BigInteger GetOfflineEarnings(int mins)
    {
        var coefficients = new int[] {50, 30, 20, 15, 10, 5, 3, 2};

        // Clamped to at least 1, as is from below, so the price window only visits ids from 1
        // upwards even when the focus id is zero or negative.
        int maxHeroID = Mathf.Max(1, GetShopFocusHeroID());

        int heroID = myMaxHeroLv;

        BigInteger maxPrice = 0;

        int from = Mathf.Max(1, maxHeroID - 10);

        for (int i = from; i <= maxHeroID; i++)
        {
            var p = GetHeroPrice(i);
            // The first id seeds maxPrice, so the search needs no sentinel value.
            if (i == from || p > maxPrice)
            {
                maxPrice = p;
            }
        }

        Debug.Log($">>> maxPrice:{maxPrice}");
        BigInteger basePerSecond = maxPrice / 3000;

        if (basePerSecond < 1)
        {
            basePerSecond = 1;
        }

        // 90 minutes gives h = 1 and m = 0.5: hour 0 adds basePerSecond*60*50 and the partial hour
        // adds basePerSecond*60*30*50/100, a total of basePerSecond*3900.
        int h = (mins) / 60;
        float m = (mins % 60) / (60f);

        var total = (BigInteger) 0;

        // Inclusive of h so the final partial hour is counted; under 60 minutes only the partial
        // term at multiplier 50 contributes.
        for (int i = 0; i <= h; i++)
        {
            var k = i < coefficients.Length ? coefficients[i] : 1;

            BigInteger tot;
            if (i == h)
            {
                tot = basePerSecond * 60 * k * (int) (m * 100) / 100;
            }
            else
            {
                tot = basePerSecond * 60 * k;
            }

            total += tot;
        }

        var ret = (BigInteger) 0;

        foreach (var id in Context.persistent.heroIDs)
        {
            if (id > 0)
            {
                // Each slot divides total by 2.1 raised to how far its hero is below myMaxHeroLv,
                // scaled by 10000 to keep four decimals of the float divisor; two levels below
                // gives 4.41, so total*10000/44100. Slot values of 0 (empty) and -1 (locked) are
                // skipped.
                ret += total * 10000 / (BigInteger) (Mathf.Pow(2.1f, Mathf.Max(0, heroID - id)) * 10000);
            }
        }

        return ret;
    }

    /// <summary>
    /// Queues amount copies of the drone reward for the current max hero level into pot2, looked up
    /// by the level as a string key; Update hands queued pots to HeroMgr.dropPot while slots are
    /// free.
    /// </summary>
    public static void tryDropPot2(int amount = 4)
    {
        var heroLv = Context.persistent.heroMaxLv;
        var row = DB_droneRewards.getRow($"{heroLv}");
        var item = row.Drone;
        var list = Context.persistent.pot2.ToList();
        for (int i = 0; i < amount; i++)
        {
            list.Add(item);
        }

        Context.persistent.pot2 = list.ToArray();
    }

    /// <summary>
    /// Queues amount copies of level into pot3; while either pot queue has entries, Update calls
    /// dropPot instead of timing a gift.
    /// </summary>
    public static void tryDropPot3(int amount = 1, int level = 1)
    {
        var list = Context.persistent.pot3.ToList();
        for (int i = 0; i < amount; i++)
        {
            list.Add(level);
        }

        Context.persistent.pot3 = list.ToArray();
    }

    public static bool IsPlaceEnough()
    {
        return findVacantPlace() >= 0;
    }

    private static DateTime _shopADTime;
    private static bool _shopADInCD = false;

    /// <summary>
    /// True while fewer than Constant.shopADCD seconds have passed since the last shop ad.
    /// </summary>
    public static bool ShopADInCD()
    {
        return DateTime.Now.Subtract(_shopADTime).TotalSeconds < Constant.shopADCD;
    }

    /// <summary>
    /// Starts the cooldown now, stores the timestamp with the invariant culture that Init parses it
    /// back with, and fires the begin event; Update later fires the over event.
    /// </summary>
    public static void RefreshShopADTime()
    {
        _shopADTime = DateTime.Now;
        _shopADInCD = true;
        PlayerPrefs.SetString("shopADTime", _shopADTime.ToString(CultureInfo.InvariantCulture));
        Context.eventCenter.shopADCDBeginEvent.Invoke();
    }

    /// <summary>
    /// Price grows geometrically with this hero's buy count: 7% per purchase for hero 1, 17.5% for
    /// the rest, and no recorded count means the base price. The factor is scaled by 10000 before
    /// conversion to keep four decimals; base 100 bought twice gives 1.380625, then 13806, then
    /// 100*13806/10000 = 138.
    /// </summary>
    public static BigInteger GetHeroPrice(int id)
    {
        var row = DB_plant.getRow($"{id}");
        var basePrice = BigInteger.Parse(row.price);

        int buyTimes = 0;
        Context.persistent.heroBuyTimes.TryGetValue(id, out buyTimes);

        if (id == 1)
        {
            return basePrice * (BigInteger) (Mathf.Pow(1.07f, buyTimes)*10000) / 10000;   
        }
        else
        {
            return basePrice * (BigInteger) (Mathf.Pow(1.175f, buyTimes) * 10000) / 10000;
        }
    }

    /// <summary>
    /// Integer division truncates; a price of 138 gives 11730/100 = 117.
    /// </summary>
    public static BigInteger GetPlantRecyclePrice(int id)
    {
        return GetHeroPrice(id) * 85 / 100;
    }

    public static bool HasHeroByAD()
    {
        return myMaxHeroLv >= 7;
    }

    public static int GetSuggestHero()
    {
        var row = DB_buyButton.getRow($"{myMaxHeroLv}");
        return row.button;
    }

    /// <summary>
    /// Heroes above the max unlocked level are not for sale. Otherwise the distance l below the max
    /// picks a shop-sort column: 0 reads MAX, 1 to 8 read MAX_1 to MAX_8, and more than 8 is always
    /// a coin purchase. Max 12 and id 9 give l = 3 and read MAX_3; an unknown code yields none.
    /// </summary>
    public static PurchaseType GetHeroPurchaseType(int id)
    {
        int shopID = myMaxHeroLv;

        if (id > shopID)
        {
            return PurchaseType.none;
        }

        int l = shopID - id;
        var row = DB_shopSort.getRow($"{shopID}");

        if (l > 8)
        {
            return PurchaseType.coin;
        }

        string key = String.Empty;

        switch (l)
        {
            case 0:
                key = row.MAX;
                break;
            case 1:
                key = row.MAX_1;
                break;
            case 2:
                key = row.MAX_2;
                break;
            case 3:
                key = row.MAX_3;
                break;
            case 4:
                key = row.MAX_4;
                break;
            case 5:
                key = row.MAX_5;
                break;
            case 6:
                key = row.MAX_6;
                break;
            case 7:
                key = row.MAX_7;
                break;
            case 8:
                key = row.MAX_8;
                break;
        }

        switch (key)
        {
            case "M":
                return PurchaseType.coin;
            case "AD":
                return PurchaseType.ad;
            case "G":
                return PurchaseType.gem;
            default:
                return PurchaseType.none;
        }
    }

    /// <summary>
    /// Scans the shop-sort row from one level below the max downwards and returns the first hero
    /// whose column is AD; with no AD among the eight columns it falls back to four below the max,
    /// which is zero or negative for max levels up to 4.
    /// </summary>
    public static int GetShopFocusHeroID()
    {
        int shopID = myMaxHeroLv;
        var row = DB_shopSort.getRow($"{shopID}");

        for (int i = 1; i <= 8; i++)
        {
            string key = String.Empty;
            switch (i)
            {
                case 1:
                    key = row.MAX_1;
                    break;
                case 2:
                    key = row.MAX_2;
                    break;
                case 3:
                    key = row.MAX_3;
                    break;
                case 4:
                    key = row.MAX_4;
                    break;
                case 5:
                    key = row.MAX_5;
                    break;
                case 6:
                    key = row.MAX_6;
                    break;
                case 7:
                    key = row.MAX_7;
                    break;
                case 8:
                    key = row.MAX_8;
                    break;
            }

            if (key == "AD")
            {
                return shopID - i;
            }
        }

        return shopID - 4;
    }

    /// <summary>
    /// Raises the buy count that GetHeroPrice uses for this hero, then records it like any obtained
    /// hero.
    /// </summary>
    public static void OnBuyHero(int id)
    {
        //更新购买记录并存储
        int old = 0;
        Context.persistent.heroBuyTimes.TryGetValue(id, out old);
        Context.persistent.heroBuyTimes[id] = old + 1;
        Context.persistent.heroBuyTimes = Context.persistent.heroBuyTimes;

        OnGotHero(id);
    }

    /// <summary>
    /// Only a new highest level raises myMaxHeroLv, persists it, announces the unlock and logs a
    /// level-up. At exactly the rank unlock level the rank is uploaded and then pulled; above it a
    /// forced update is attempted. The got-history count, which achievements read, grows in every
    /// case.
    /// </summary>
    public static void OnGotHero(int id)
    {
        //更新解锁列表
        if (id > myMaxHeroLv)
        {
            Context.persistent.heroMaxLv = myMaxHeroLv = id;
            Context.eventCenter.unlockNewHeroEvent.Invoke(id);

            if (id == Constant.rankUnlockLv)
            {
                RankData.TryUpdateAndPull();
            }
            else if (id > Constant.rankUnlockLv)
            {
                RankData.TryUpdate(true);
            }

            Context.LogEvent("gt_get_item",
                "item_type", "levelup",
                "item_name", $"{id}",
                "method", "merge",
                "item_num", "1"
            );
        }

        Context.persistent.AddHeroGotHistory(id, 1);
    }

    /// <summary>
    /// A slot is locked while its persistent entry is -1; unlocking costs Constant.unLockPrice[id]
    /// coins and turns it into an empty slot (0) in both persistent data and HeroMgr. Refused
    /// during a guide, when already unlocked, or when coins are short, the last with a toast.
    /// </summary>
    public static bool unlockGrid(int id)
    {
        Debug.Log($"try to unlock{id}");
        if (GuideMgr.isActivating)
        {
            return false;
        }

        if (Context.persistent.heroIDs[id] == -1)
        {
            int cost = Constant.unLockPrice[id];

            if (myCoins < cost)
            {
                UIToast.Show(Texts.NoCoins);
                return false;
            }

            SpendCoins(cost);

            Context.persistent.heroIDs[id] = 0;
            HeroMgr.heroIDs[id] = 0;
            GridMgr.grids[id].transform.gameObject.SetActive(false);

            // Copies HeroMgr's list back so persistent heroIDs matches the live board.
            Context.persistent.heroIDs = HeroMgr.heroIDs.ToArray();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the first slot index whose hero id is 0, or -1 if none; locked slots (-1) and
    /// occupied ones do not count.
    /// </summary>
    public static int findVacantPlace()
    {
        int place = -1;
        for (int i = 0; i < HeroMgr.heroIDs.Count; i++)
        {
            if (HeroMgr.heroIDs[i] == 0)
            {
                place = i;
                break;
            }
        }

        return place;
    }

    public static string Format(BigInteger n)
    {
        return Format(n.ToString());
    }

    /// <summary>
    /// Suffix for each group of three digits dropped by Format; key 0 adds nothing.
    /// </summary>
    private static Dictionary<int, string> _symbol = new Dictionary<int, string>
    {
        {0, ""},
        {1, "K"},
        {2, "M"},
        {3, "B"},
        {4, "t"},
        {5, "q"},
        {6, "Q"},
        {7, "S"},
        {8, "O"},
        {9, "n"},
        {10, "d"},
        {11, "U"},
        {12, "D"},
        {13, "T"},
        {14, "Qt"},
        {15, "Qd"},
        {16, "Sd"},
        {17, "St"},
        {18, "N"},
        {19, "v"},
        {20, "c"},
        {21, "AM"},
        {22, "PM"},
        {23, "Af"},
        {24, "E"},
    };

    /// <summary>
    /// Keeps at most six leading digits, truncated and not rounded, adds a comma when more than
    /// three remain, and appends the suffix for the dropped groups. "1234567" drops one group,
    /// leaving "1,234K"; "123456" stays "123,456" with no suffix and "1234" becomes "1,234".
    /// </summary>
    public static string Format(string n)
    {
        var tStr = n.ToString();
        if (tStr.Length <= 3)
        {
            return tStr;
        }
        else
        {
            int integerPartLen = tStr.Length;
            int thousandCount = 0;
            // 当长度大于6时，先按照每三位一组处理
            while (integerPartLen > 6)
            {
                integerPartLen -= 3;
                thousandCount++;
            }

            // 当10万之内的数字，直接转换（比如 123456 -> 123,456）
            if (integerPartLen > 3)
            {
                tStr = tStr.Substring(0, integerPartLen - 3) + "," + tStr.Substring(integerPartLen - 3, 3);
            }

            // 添加符号
            string result = tStr;
            // Counts above 24 all take the key-24 suffix.
            foreach (var pair in _symbol)
            {
                if (pair.Key == Math.Min(thousandCount, 24))
                {
                    result += pair.Value;
                    break;
                }
            }

            return result;
        }
    }
}
