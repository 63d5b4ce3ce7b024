/*
 * Holds the game's global state as static fields, shared by any code that reads them: platform
 * flags, the persistent player store, the event hub, player type, offline seconds, the new-day
 * flag and the AB-test flag. Init must run before TryShowRAD, because it creates persistent, and
 * it fills in the player type, offline time and new-day flag. GetText builds display strings from
 * DB_i18n rows. TryShowRAD and both LogEvent overloads pass calls on to the SdkFenvaDex singleton,
 * and SetABInfo parses a JSON payload into isTestB and shows the result on the home screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public static class Context
{
    public static bool supportIAP = false;
    public static bool isAndroid = (Application.platform == RuntimePlatform.Android);
    public static bool isIOS = (Application.platform == RuntimePlatform.IPhonePlayer);
    /// <summary>
    /// True only when running inside the macOS or Windows Unity editor, so it is false in all
    /// device builds.
    /// </summary>
    public static bool isLocal = (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor);
    public static bool supportSubs = false;


    public static bool isInvalidHeroDragOperation = false;

    public static string hashKey = Native.GetHashKey();
    public const int gameID = 1005;
    public static string locale = "zh_CN";
    public static PlayerPersistent persistent;  //本地持久存储数据
    public static EventCenter eventCenter;  //消息分发
    public static PlayerType playerType;    //玩家类型
    public static double offlineTime = 0;   //离线时长
    public static bool newDay = false;      //是否新的一天

    public static bool droneUnlocked = false;   //无人机是否解锁
    public static bool isTestB = false;     //AB TEST 

    public static void Init()
    {
        Debug.Log(string.Format("platform:{0}", Application.platform));
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
        persistent = new PlayerPersistent();
        eventCenter = new EventCenter();

        // A year of 1 is the DateTime default value, so any later year means a play time was
        // stored before and the player counts as returning.
        if (persistent.lastPlayTime.Year > 1)
        {
            playerType = PlayerType.old_player;
            // If the clock now reads earlier than the stored time, offlineTime stays 0. For
            // example, a last play at 10:00 and a start at 10:05 gives 300 seconds.
            if (DateTime.Now > persistent.lastPlayTime)
            {
                offlineTime = (DateTime.Now - persistent.lastPlayTime).TotalSeconds;
            }
        }
        else
        {
            playerType = PlayerType.new_player;
        }

        // Compares only the date part, as a culture-formatted string. A new player's default date
        // never matches today, so the first launch also clears quests, counts a login and sets
        // newDay.
        if (persistent.lastPlayTime.ToShortDateString() != DateTime.Now.ToShortDateString())
        {
            persistent.dailyQuests.Clear();
            // Assigning the list back to itself passes through the property setter, which saves
            // the cleared list.
            persistent.dailyQuests = persistent.dailyQuests;
            persistent.AddQuestProgress(QuestData.EQuest.Login, 1);
            newDay = true;
        }
        // Written last, because the offline and new-day checks above must read the previous value.
        persistent.lastPlayTime = DateTime.Now;
    }

    public static string GetText(string key, params string[] replaces)
    {
        string locale = Context.locale;
        
        string ret = "";
        DB_i18n.Item item = DB_i18n.getRow(key);
        // Every locale other than en_US falls back to the zh_CN column.
        if (locale == "en_US")
            ret = item.en_US;
        else
            ret = item.zh_CN;

        if (replaces != null)
        {
            for (int i = 0; i < replaces.Length; i++)
            {
                var replace = replaces[i];
                // Replaces every occurrence of placeholder {i} with argument i. For example, the
                // text "Get {0}" with the argument "5" becomes "Get 5".
                ret = ret.Replace("{" + i + "}", replace);
            }
        }

        return ret;
    }

    public static RSG.IPromise<bool> TryShowRAD(string pos)
    {
        // Sends the click event before asking for the ad, so a click is logged whether or not the
        // ad shows.
        SdkFenvaDex.GetInstance().SendADButtonClickEvent(pos);
        return SdkFenvaDex.GetInstance().ShowRad(pos).Then(ok =>
        {
            if (ok)
            {
                // Quest progress is added only after the SDK reports success, and the same bool is
                // passed on to the caller's promise.
                persistent.AddQuestProgress(QuestData.EQuest.AD, 1);
            }
            else
                UIToast.Show(Texts.ADNotReady);
            return ok;
        });
    }

    public static void LogEvent(params object[] args)
    {
        SdkFenvaDex.GetInstance().eventMark(args);
    }

    /// <summary>
    /// A call with only a string, or with a string and a dictionary, binds here rather than to the
    /// params overload. A null dictionary is replaced with an empty one.
    /// </summary>
    public static void LogEvent(string name, Dictionary<string, object> args = null)
    {
        if (args == null)
        {
            args = new Dictionary<string, object>();
        }
        SdkFenvaDex.GetInstance().eventMark(name, args);
    }

    public static void SetABInfo(string info)
    {
        Utils.Log("SetABInfo", info);
        // Malformed JSON, or a missing or null airdrop.val, throws inside this try. The exception
        // is only logged, and isTestB keeps its previous value.
        try
        {
            var jd = JsonMapper.ToObject(info);
            isTestB = jd["airdrop"]["val"].ToString() == "B";
        }
        catch (Exception e)
        {
            Utils.Log("SetABInfo e:" + e);
        }
        // Runs even after a failed parse, so the label always shows the current isTestB.
        UIHome.inst.txtABTest.text = "AB:"+isTestB.ToString();
    }
}
