/*
 * Wraps the ad SDK in a lazily created singleton. Init configures and starts the SDK, then after a
 * short delay loads one rewarded video ad. ShowRad plays that ad and returns a promise that the
 * SDK callbacks settle through OnPlayed: true when the ad closes, false on a video error. The
 * fields showed, isLoadingRad and lgRewardVideoAd together allow at most one request at a time and
 * get a played ad replaced once it closes. Every ad stage is reported through eventMark, which
 * adds progress fields and sends each event to both the SDK log manager and TalkingData.
 */
using System;
using RSG;
using System.Collections.Generic;
using FenvaDex.Union;
using System.Diagnostics;
using LitJson;
using UnityEngine;

// https://open.oceanengine.com/std/toutiao-alliance-productdocs/docs-3059.html#_4-%E3%80%81%E5%B9%BF%E5%91%8A%E4%BD%8D%E7%BB%9F%E8%AE%A1%E4%BA%8B%E4%BB%B6
public class SdkFenvaDex : ILGRewardVideoAdCallback, ILGRewardAdInteractionCallback, ILGLogDataChangeCallback
{
    /// <summary>
    /// Created on the first GetInstance call; the private constructor keeps it the only instance.
    /// </summary>
    private static SdkFenvaDex instance;
    /// <summary>
    /// Result code of the last load, reset to 20000 on a successful load and sent as ad_code with
    /// the load and show events.
    /// </summary>
    private int adErrorCode = 20000;

    /// <summary>
    /// Resolver of the promise returned by ShowRad; OnPlayed clears it after one use so a later
    /// callback can't settle it twice.
    /// </summary>
    private Action<bool> adPromise;


    /// <summary>
    /// Passed with every ad request; SetUserID refuses to set it to "default".
    /// </summary>
    private string userId = "default";
    private string did = "";

    private LightGameSDK sdk;
    private LGAdManager adManager;

    private LGRewardVideoAd lgRewardVideoAd;

    private string adPos;

    /// <summary>
    /// True once the held ad has been played, which makes hasRad false until OnRewardVideoAdLoad
    /// stores a fresh ad.
    /// </summary>
    private bool showed = false;
    /// <summary>
    /// Set before a request and cleared in OnError or OnRewardVideoAdLoad, so loadRad never starts
    /// a second request while one is pending.
    /// </summary>
    private bool isLoadingRad = false;
    // 记录游戏启动时间戳
    private DateTime launchTimestamp;
    
    public static SdkFenvaDex GetInstance()
    {
        if (instance == null)
        {
            instance = new SdkFenvaDex();
        }

        return instance;
    }

    private SdkFenvaDex()
    {
    }

    public void Init()
    {
        launchTimestamp = DateTime.Now;

        string ChannelID = "jrtt";

        Utils.Log("init start...", "channel", ChannelID, "hashkey", Native.GetHashKey());
        // 产品配置
        string CGConfigInfo = "YOUR_LIGHTGAME_CONFIG";
        
        bool isDebug = false;
        LightGameConfig config = new LightGameConfig.Builder()
            .AppID(CGConfigInfo)
            .AppName("我要回农村android")
            .Channel(ChannelID)
            .Debug(isDebug)
            .LoginMode(LightGameConfig.LoginMode.NORMAL)
            .AbTestVersion("1")
            .Build();

        LGLogManager.AddDataChangeCallback(this);
        LightGameSDK.Init(config);
        // 请求权限
        LightGameSDK.RequestPermissionIfNecessary();

        // Reads the A/B config one second after SDK init and hands it to Context.
        Utils.runDelay(1f, () =>
        {
            string abConfig = LGLogManager.GetAbConfig();
            Utils.Log("abConfig", abConfig);
            Context.SetABInfo(abConfig);
        });
        
        Utils.Log("init end");
        InitAd();
    }

    private void InitAd()
    {
        Utils.Log("init ad old...");
        adManager = LightGameSDK.GetADManager();
        // 调用广告加载
        if (adManager != null)
        {
            // Loading waits 0.3 s and only happens when the SDK returned a manager; without one,
            // nothing is requested from here.
            Utils.runDelay(0.3f,() =>
            {
                loadRad();
            });
        }
    }

    /// <summary>
    /// Returns early when an unplayed ad is held or a request is pending; otherwise it sends a
    /// request whose result comes back through OnRewardVideoAdLoad or OnError.
    /// </summary>
    private void loadRad()
    {
        Utils.Log(new StackTrace().GetFrame(0).ToString());
        if (hasRad())
        {
            Utils.Log("ad loaded alreay");
            return;
        }

        if (isLoadingRad)
        {
            Utils.Log("ad is loading alreay");
            return;
        }

        isLoadingRad = true;
        // 激励adunit设置
        var rewardUnit = new LGRewardVideoAdDTO();
        // Android代码参数构造太奇怪了
        rewardUnit.SetCodeID(getSlotId() + "");
        // The user id is read when the request is built, so a later SetUserID only affects the
        // next load.
        rewardUnit.SetUserID(GetUserId());
        rewardUnit.SetRewardName("金币");
        rewardUnit.SetRewardAmount(5);
        rewardUnit.SetExpectedImageSize(new LGBaseConfigAdDTO.ExpectedImageSize(1080, 1920));
        rewardUnit.SetVideoPlayOrientation(LGBaseConfigAdDTO.ORIENTATION_VERTICAL);
        adManager.LoadRewardVideoAd(rewardUnit, this);
        
        eventMark("gt_ad_request", "ad_type", GetAdType(), "code_id", getSlotId());
    }

    public bool hasRad()
    {
        return !showed && lgRewardVideoAd != null;
    }

    public IPromise<bool> ShowRad(string pos)
    {
        Utils.Log("showRad", pos);
        adPos = pos;
        // When no ad is ready, a load is started and the caller gets an already resolved false
        // instead of waiting.
        if (!hasRad())
        {
            Utils.Log("ad not ready");
            loadRad();
            return new Promise<bool>((resolve, reject) =>
            {
                resolve(false);
            });
        }

        lgRewardVideoAd.ShowRewardVideoAd();
        // Marking the ad as shown right after playing stops hasRad from offering the same ad
        // again.
        showed = true;
        return new Promise<bool>((resolve, reject) =>
        {
            // Keeps the resolver; OnAdClose or OnVideoError later settles it through OnPlayed.
            adPromise = resolve;
        });
    }

    public void OnPlayed(bool success)
    {
        Utils.Log(new StackTrace().GetFrame(0).ToString());
        if (adPromise != null)
        {
            adPromise(success);
            adPromise = null;
        }
    }

    /// <summary>
    /// Releases the SDK ad object and drops the reference, so hasRad stays false until the next
    /// load.
    /// </summary>
    public void OnAdDispose()
    {
        if (lgRewardVideoAd != null)
        {
            lgRewardVideoAd.Dispose();
            lgRewardVideoAd = null;
        }
    }

    private void InitAnalysis()
    {
    }

    public void OnError(int code, string message)
    {
        Utils.Log("rad load fail: ", code, message);
        adErrorCode = code;
        isLoadingRad = false;
        // 加载失败
        eventMark("gt_ad_send", "ad_code", adErrorCode, "ad_type", GetAdType(), "code_id", getSlotId());

        // -2 为请求参数出错(没有可用填充)
        // 40000 为app已禁用
        // 40001 为广告位已禁用
        // 50001为数据异常
        // 需要再重试一下
        if (code == -2 || code == 40000 || code == 40001 || code == 50001)
        {
            // Only the codes listed above retry after 5 s; after any other failure, the next load
            // starts when ShowRad finds no ad.
            Utils.runDelay(5f, () => { loadRad(); });
        }
    }

    public void OnRewardVideoAdLoad(object ad)
    {
        Utils.Log("Rad loaded");

        adErrorCode = 20000;
        // Storing the ad and clearing showed makes hasRad true, and registering this as the
        // interaction callback routes show, close and reward events here.
        lgRewardVideoAd = (LGRewardVideoAd) ad;
        lgRewardVideoAd.SetInteractionCallback(this);
        isLoadingRad = false;
        showed = false;
        // 加载成功
        eventMark("gt_ad_send", "ad_code", adErrorCode, "ad_type", GetAdType(), "code_id", getSlotId());
    }

    public void SendADButtonShowEvent(string pos)
    {
        eventMark("gt_ad_button_show", "ad_position_type", GetAdPostionType(pos), "ad_type", GetAdType(), "ad_position",
            pos, "code_id", getSlotId());
    }

    public void SendADButtonClickEvent(string pos)
    {
        eventMark("gt_ad_button_click", "ad_position_type", GetAdPostionType(pos), "ad_type", GetAdType(), "ad_position",
            pos, "code_id", getSlotId());
    }

    public string GetAdPostionType(string pos)
    {
        return ADPosition.GetType(pos);
    }

    public void OnAdShow()
    {
        Utils.Log("rewardVideoAd show");
        eventMark("gt_ad_show", "ad_code", adErrorCode, "ad_position", adPos, "ad_position_type", GetAdPostionType(adPos),
            "ad_type", GetAdType(), "code_id", getSlotId());
    }

    public void OnAdVideoBarClick()
    {
        Utils.Log("rewardVideoAd bar click");
    }

    public void OnAdClose()
    {
        Utils.Log("rewardVideoAd close");
        // Order matters: disposing first drops the played ad, then the promise resolves true, and
        // only then can loadRad see no ad and request a replacement.
        OnAdDispose();

        OnPlayed(true);
        loadRad();
    }

    public void OnVideoComplete()
    {
        Utils.Log("rewardVideoAd complete");
    }

    public void OnVideoError()
    {
        Utils.Log("rewardVideoAd error");
        // Resolves false without disposing; showed stays true, so the ad is not offered again.
        OnPlayed(false);
        eventMark("gt_ad_show_end", "ad_position", adPos, "ad_position_type", GetAdPostionType(adPos), "ad_type",
            GetAdType(), "code_id", getSlotId(), "result", "fail");
    }

    public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
    {
        Utils.Log("OnRewardVerify");
        // Reports the end of the show as a success; the promise is settled separately, in
        // OnAdClose.
        eventMark("gt_ad_show_end", "ad_position", adPos, "ad_position_type", GetAdPostionType(adPos), "ad_type",
            GetAdType(), "code_id", getSlotId(), "result", "success");
    }

    public void OnViewRenderSucc()
    {
        Utils.Log(new StackTrace().GetFrame(0).ToString());
    }

    public void OnViewRenderFail(int code, string message)
    {
        Utils.Log(new StackTrace().GetFrame(0).ToString());
    }

    public void OnRewardVerifyFail()
    {
        Utils.Log(new StackTrace().GetFrame(0).ToString());
    }

    public void OnSkippedVideo()
    {
        Utils.Log(new StackTrace().GetFrame(0).ToString());
        eventMark("gt_ad_show_end", "ad_position", adPos, "ad_position_type", GetAdPostionType(adPos), "ad_type",
            GetAdType(), "code_id", getSlotId(), "result", "skip");
    }

    public void onAbConfigChanged(string jsonStr, string s)
    {
        Utils.Log("android", "onAbConfigChanged", jsonStr, s);
    }

    public void onConfigChanged(string jsonStr)
    {
        Utils.Log("onConfigChanged,", jsonStr);
    }

    public void OnIdChanged(string oldDid, string newDid, string oldIid, string newIid, string oldSsid, string newSsid)
    {
        Utils.Log("OnIdChanged,", "oldDid:", oldDid, newDid, oldIid, newIid, oldSsid, newSsid);
    }

    public void OnIdLoaded(string did, string iid, string ssid)
    {
        Utils.Log("OnIdLoaded", "did", did, "iid", iid, "ssid", ssid);

        // Kept for GetDid; SetDid can also overwrite it.
        this.did = did;
    }

    private void eventMark(string eventName, string jsonStr)
    {
        // 其余两平台都会将jsonStr转化为json
        if (eventName == null || eventName.Length <= 0)
        {
            return;
        }

        // GetLaunchTime returns a fixed 3, so events go out at once; a value below 2 would hold
        // them for 2 seconds.
        if (GetLaunchTime() < 2)
        {
            Utils.Log("event delay", eventName, jsonStr);
            Utils.runDelay(2, () =>
            {
                LGLogManager.OnEventV3(eventName, jsonStr);
            });
        }
        else
        {
            Utils.Log("event", eventName, jsonStr);
            LGLogManager.OnEventV3(eventName, jsonStr);
        }
    }

    /// <summary>
    /// Mutates the caller's map by adding five progress fields, then sends it as JSON to the log
    /// manager and as a map to TalkingData; Dictionary.Add throws if the caller already set one of
    /// these keys.
    /// </summary>
    public void eventMark(string eventName, Dictionary<string, object> paramMap)
    {
        paramMap.Add("lev", Context.persistent.level);
        paramMap.Add("max_lev", Context.persistent.level);
        paramMap.Add("scene_lev", EnemyMgr.wave);
        paramMap.Add("max_scene_lev", Context.persistent.wave);
        paramMap.Add("max_plant_lev", Context.persistent.heroMaxLv);
        eventMark(eventName, JsonMapper.ToJson(paramMap));
        TalkingDataGA.OnEvent(eventName, paramMap);
    }

    /// <summary>
    /// Expects an event name followed by key/value pairs. Example: ("e","a",1,"b",null) has 5
    /// items, so a=1 is kept and b is dropped as null; with an even count, the loop runs zero times
    /// and only the name is sent.
    /// </summary>
    public void eventMark(params object[] args)
    {
        if (args.Length == 0)
        {
            return;
        }

        string eventName = args[0] + "";
        Dictionary<string, object> paramMap = new Dictionary<string, object>();
        for (int i = 1; args.Length % 2 > 0 && i < args.Length; i += 2)
        {
            object val = args[i + 1];
            if (val != null)
            {
                paramMap.Add(args[i] + "", val);
            }
        }

        eventMark(eventName, paramMap);
    }

    private string GetUserId()
    {
        return userId;
    }

    public void SetUserID(string uid)
    {
        // 不允许修改
        if ("default".Equals(uid))
        {
            // A "default" argument leaves the current id unchanged.
            return;
        }

        userId = uid;
    }

    public string GetDid()
    {
        return did;
    }

    public void SetDid(string did)
    {
        this.did = did;
    }


    private string GetAdType()
    {
        return "RewardAD";
    }

    private int getSlotId()
    {
        return 943766322;
    }

    public double GetLaunchTime()
    {
        // A fixed value, so eventMark's check against 2 always takes the immediate branch.
        return 3;
    }

    public LightGameSDK LightGameSDK
    {
        get
        {
            // Creates the SDK object on first read when none was assigned through the setter.
            if (LGSDK == null)
            {
                LGSDK = new LightGameSDK();
            }

            return LGSDK;
        }

        set { LGSDK = value; }
    }

    private LightGameSDK LGSDK;

    /// <summary>
    /// Round-trips a two-field object through LitJson and logs whether the parsed result is an
    /// object, along with its "a" value.
    /// </summary>
    private void test()
    {
        JsonData json = new JsonData();
        json["a"] = "a";
        json["b"] = 2;
        string jsonStr = json.ToJson();
        Utils.Log("test", jsonStr);
        JsonData json2 = JsonMapper.ToObject(jsonStr);
        Utils.Log("test", json2.IsObject, json2["a"].ToString());
    }
}
