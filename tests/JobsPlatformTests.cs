using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenvaDex.Union;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 18, 20-26: test menu, texts, ads, analytics, native messages, notch, FPS and tap log, the SDK's other calls.
public class JobsPlatformTests
{
    const string GM = "tap Canvas/UIHome/bottom/GM/", Angry = "tap Canvas/UIHome/container/UIAngry(Clone)/btn";
    static readonly string[] TenTaps = Enumerable.Repeat("tap Canvas/UIHome/coins/Image", 10).ToArray();

    static string[] Cmds(params object[] c) => c.SelectMany(x => x as string[] ?? new[] { (string)x }).ToArray();

    [Fact]
    public void TestMenuOpensAndAddsCoinsGemsGoesToALevelPausesLevelsUpAndCleansData()
    {
        var g = new GameRun().OldPlayer();
        g.Run(Cmds(TenTaps, GM + "AddCoins", "type Canvas/UIHome/bottom/GM/level 3 2", GM + "GotoLevel", GM + "Pause", GM + "AddGems", "wait 1", "show",
            GM + "Pause", GM + "LevelUp", "wait 1", "tap Canvas/UIHome/UINewHero(Clone)/btnClaim", "wait 1.5", GM + "CleanData", "wait 0.5", "show", "quit"));
        Assert.Contains("UIToast/root/lbl (0, 60) gems+20\n", g.Output); // paused: the toast stays where it starts
        Assert.Equal("AddCoins", g.Label("GM/AddCoins/Text"));
        Assert.Equal("2,100", g.Label("UIHome/coins/lblCoins"));
        Assert.Equal("20", g.Label("gems/lblGems"));
        Assert.Matches("gt_get_item \\{\"item_type\":\"levelup\",\"item_name\":\"2\".*\"lev\":3,.*\"scene_lev\":2", g.Output);
        Assert.Equal("please restart", g.Label("UIToast/root/lbl"));
        Assert.DoesNotContain("heroMaxLv", g.Prefs);
    }

    [Fact]
    public void SlowTapsLeaveTheTestMenuAndTenQuickOnesCloseIt()
    {
        var g = new GameRun().OldPlayer().Seed("GM", 1);
        g.Run(Cmds(TenTaps.SelectMany(t => new[] { t, "wait 0.3" }).ToArray(), "show", TenTaps, "show", "quit"));
        Assert.Contains("GM/AddCoins/Text", g.Output.Split("\n--\n")[0]);
        Assert.Null(g.Label("GM/AddCoins/Text"));
        Assert.Contains("\"GM\":0", g.Prefs);
    }

    [Fact]
    public void AdNotReadyRightAfterStartThenAnAdPlaysAndCountsForTheAdQuest()
    {
        var g = new GameRun().OldPlayer();
        g.Run("tap Canvas/UIHome/btnAngry", Angry + "AD", "show Canvas/UIToast", "wait 1", Angry + "AD", "wait 0.5", "show", "quit");
        Assert.Contains("广告未加载完毕，请稍后重试", g.Output.Split("\n--\n")[0]);
        Assert.Single(g.Output.Split('\n'), l => l.StartsWith("LGSDK: init")); // SdkFenvaDexNew stays unstarted
        Assert.Equal("00:30", g.Label("btnAngry/angryTime"));
        Assert.Matches(@"dailyQuests"":""{\\""keys\\"":\[3\],\\""values\\"":\[1\]}", g.Prefs);
    }

    [Fact]
    public void PlayEventsReachTheSdkLogAndTalkingData()
    {
        var g = new GameRun().OldPlayer().Seed("gems", 10);
        g.Run("tap Canvas/UIHome/btnAngry", Angry + "Gem", "wait 0.3", "quit");
        Assert.Contains("AppLog: onEventV3 gt_cost_coins {\"coin_type\":\"gem\",\"method\":\"angry\",\"coin_num\":3", g.Output);
        Assert.Contains("TalkingData: OnEvent gt_cost_coins {coin_type=gem, method=angry, coin_num=3, coin_left=7", g.Output);
    }

    [Fact]
    public void PhoneSendsDeviceIdToTheSdkAndAbGroupToTheLabel()
    {
        var g = new GameRun().OldPlayer().Seed("GM", 1).Seed("heroMaxLv", 7).Seed("uid", "u1");
        g.Env["RANK_SERVER"] = "http://127.0.0.1:9";
        g.Run("wait 1.2", "send CrossFunction CrossSetDid did-777", "send CrossFunction CrossSetABTest {\"airdrop\":{\"val\":\"B\",\"vid\":\"2\"}}",
            GM + "LevelUp", "wait 0.3", "show", "quit");
        Assert.Equal("AB:True", g.Label("txtABTest"));
        Assert.Contains("post:did=did-777&", g.Output); // the SDK's device id in the rank update
    }

    [Fact]
    public void WithANotchPanelsSitBelowItAndTheirMasksCoverIt()
    {
        var g = new GameRun().OldPlayer();
        g.Env["GAME_NOTCH"] = "1";
        g.Run(Cmds("tap Canvas/UIHome/btnQuest", "wait 0.6", Enumerable.Repeat("tapat -270 550", 10).ToArray(), "show", "quit"));
        Assert.Contains("UIQuest(Clone)/mission-title-daily-quests (0, 430) ", g.Output);
        Assert.Null(g.Label("GM/AddCoins/Text")); // the coin icon under the notch band got no taps
    }

    [Fact]
    public void FpsLabelCountsFramesAndATapOnTheTutorialLayerLogsItsCanvasPoint()
    {
        var g = new GameRun();
        g.Run("tapat 100 -200", "wait 1.2", "show", "quit");
        Assert.Contains("Tap gesture detected at (100.00, -200.00)", g.Output);
        Assert.Matches("^FPS:6[01]$", g.Label("Canvas/FPS"));
    }
}

// In this process, on the start's scene (the "game state" fixture).
[Collection("game state")]
public class JobsPlatformSceneTests
{
    public JobsPlatformSceneTests(RulesGame _) { }

    [Fact]
    public void KeyedLabelsAndImagesTakeTheLocalesTextFontAndImage()
    {
        var rank = UIHome.inst.transform.Find("btnRank/home-rank").GetComponent<Text>();
        Assert.Equal("排行榜", rank.text);
        Assert.Equal("font", rank.font?.name);
        var boss = UIHome.inst.transform.Find("bossComing");
        boss.gameObject.SetActive(true);
        RulesGame.Frames(2);
        var img = boss.GetComponentInChildren<i18nImg>().GetComponent<Image>();
        boss.gameObject.SetActive(false);
        Assert.Equal("boss-coming", img.sprite?.name);
        Assert.Equal(new Vector2(4, 4), img.rectTransform.sizeDelta);
    }
}

[CollectionDefinition("platform sdk", DisableParallelization = true)]
public class PlatformSdk { }

// A caller of the SDK's own calls, in this process; the dispatcher runs its callbacks on the next frame.
[Collection("platform sdk")]
public class JobsPlatformSdkTests
{
    class Cb : ILGLoginCallback, ILGSwitchAccountCallback, ILGAccountBindCallback, ILGDouYinShareCallback, ILGQuickDouyinShareCallback,
        ILGHighQualityDouyinShareCallback, ILGScreenRecordCallback, ILGAIVideoEditorShareCallback
    {
        public readonly List<string> Got = new List<string>();
        void Add(string s) => Got.Add(s);
        public void OnSuc(LGUser u) => Add("user " + u.NickName + " " + u.IsVisitor);
        public void OnSuc(LGDouYinShareResult r) => Add("shared " + r.Errno);
        public void OnSuc(LGScreenRecordResult r) => Add("recorded " + Path.GetFileName(r.RecordFilePath ?? ""));
        public void OnSuc(LGAIVideoEditorShareResult r) => Add("edited " + r.AiEditedVideoPath);
        public void OnStartShare() => Add("hq");
        public void OnFail(LGSDKBaseResult r) => Add("fail"); public void OnFail(LGDouYinShareResult r) => Add("fail");
        public void OnFail(LGScreenRecordResult r) => Add("fail"); public void OnFail(LGAIVideoEditorShareResult r) => Add("fail");
        public void OnError(int code, string msg) => Add("error"); public void OnSaveAlbum(List<string> l) => Add("album");
        public void OnEditingProgress(int p) => Add("progress " + p);
    }

    static string Printed(Action a)
    {
        var old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { a(); EngineLoop.Step(1 / 60f); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    [Fact]
    public void LoginShareRecordAndFloatWindowAreAnsweredThroughTheirCallbacks()
    {
        var sdk = new LightGameSDK();
        var cb = new Cb();
        var ai = new LGAIVideoEditorShareDTO();
        ai.SetInputVideoPath("/v.mp4");
        var printed = Printed(() =>
        {
            sdk.NormalLogin(cb);
            sdk.SwitchAccount(cb);
            sdk.VisitorBindAccount(cb);
            sdk.DouYinShare(new LGDouyinShareDTO(), cb);
            sdk.RecordQuickShare(new LGDouyinShareDTO(), cb, null);
            sdk.HighQualityVideoShare(cb, null);
            sdk.AIEditorVideoShare(ai, cb);
            sdk.ScreenRecordOperate(new LGScreenRecordDTO { Operate = LGScreenRecordOperate.STOP }, cb);
            sdk.ShowFloatWindow(10, 20, "w");
        });
        Assert.Equal(new[] { "user 游客 True", "user 游客 True", "user 游客 True", "shared 0", "shared 0", "hq", "progress 100", "edited /v.mp4", "recorded record.mp4" }, cb.Got);
        Assert.Contains("LGSDK: float window at 10 20", printed);
        Assert.Equal("success", LightGameSDK.CheckSupScreenReocrd().ErrMsg);
    }

    [Fact]
    public void GameReportHelperCallsReachTheSdk()
    {
        var printed = Printed(() => { LGGameReportHelper.OnEventLogin("visitor", true); LGGameReportHelper.OnEventUpdateLevel(3); });
        Assert.Contains("GameReportHelper: onEventLogin(visitor, true)", printed);
        Assert.Contains("GameReportHelper: onEventUpdateLevel(3)", printed);
    }
}
