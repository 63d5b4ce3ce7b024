using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Jobs 11-13 through the start: the shop, the lucky spin, quests and achievements.
public class JobsPanelsTests
{
    const string Home = "Canvas/UIHome/", Shop = Home + "container/UIShop(Clone)/list/viewport/content/UIShopItem(Clone)",
        Spin = Home + "container/UISpin(Clone)/", Quest = Home + "container/UIQuest(Clone)/", Claim = "tap " + Home + "UINewItem(Clone)/btnClaim";

    record Line(string Path, int X, int Y, string Text);

    // Each `show` in order, as its lines.
    static List<List<Line>> Shows(GameRun g) => g.Output.Split("\n--\n").SkipLast(1).Select(b => b.Split('\n')
        .Select(l => Regex.Match(l, @"^(\S+) \((-?\d+), (-?\d+)\) ?(.*)$")).Where(m => m.Success)
        .Select(m => new Line(m.Groups[1].Value, int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), m.Groups[4].Value)).ToList()).ToList();

    static string Text(List<Line> s, string pathEnd) => s.LastOrDefault(l => l.Path.EndsWith(pathEnd))?.Text;

    // A field of the shop row showing plant level lv.
    static string Row(List<Line> s, int lv, string field)
    {
        var lbl = s.FirstOrDefault(l => l.Path.StartsWith(Shop) && l.Path.EndsWith("/lblLv") && l.Text == lv.ToString());
        return lbl == null ? null : s.FirstOrDefault(l => l.Path == lbl.Path[..^5] + field)?.Text;
    }

    static string Pref(GameRun g, string key)
    {
        var m = Regex.Match(g.Prefs, "\"" + key + "\":(?:\"([^\"]*)|([-\\d.]+))");
        return m.Groups[1].Value + m.Groups[2].Value;
    }

    [Fact]
    public void ShopSellsForCoinsGemsAndAnAdThatClosesItAndThenSellsThatRowForCoins()
    {
        var g = new GameRun();
        g.OldPlayer().Seed("heroMaxLv", 20).Seed("gems", 100).Seed("coins", "100000000000");
        g.Run("wait 1", "tap " + Home + "bottom/btnShop", "wait 1", "show",
            $"tap {Shop}[5]/btn", $"tap {Shop}[4]/btn", "wait 0.5", "dragat 0 0 0 -300", "wait 0.5", "show",
            $"tap {Shop}[6]/btn", "wait 1", "show", Claim, "tap " + Home + "bottom/btnShop", "wait 1", "show", "quit");
        var s = Shows(g);
        // Best level 20: the view opens on the free row 15 at the top; 16 sells for coins, 17 for gems; 21 is locked.
        Assert.Equal("15", s[0].Where(l => l.Path.EndsWith("/lblLv")).MaxBy(l => l.Y).Text);
        Assert.Equal("免费！", Row(s[0], 15, "btn/lblPrice"));
        Assert.Equal("2,326M", Row(s[0], 16, "btn/lblPrice"));
        Assert.Equal("30", Row(s[0], 17, "btn/lblPrice"));
        Assert.Equal("23", Row(s[0], 21, "lock/lblLock"));
        Assert.Null(Row(s[0], 21, "btn/lblPrice"));
        // A coin buy raises the price by 1.175; scrolling brings up rows 14 and 13.
        Assert.Equal("2,733M", Row(s[1], 16, "btn/lblPrice"));
        Assert.Equal("123,602K", Row(s[1], 13, "btn/lblPrice"));
        // The ad buy closes the shop and shows the plant; reopened, row 15 sells for coins.
        Assert.DoesNotContain(s[2], l => l.Path.Contains("UIShop"));
        Assert.Equal("x1", Text(s[2], "UINewItem(Clone)/lblName"));
        Assert.Equal("874,559K", Row(s[3], 15, "btn/lblPrice"));
        Assert.Equal("70", Pref(g, "gems"));
        var plants = Pref(g, "heroIDs").Split(',');
        Assert.All(new[] { "15", "16", "17" }, lv => Assert.Contains(lv, plants));
    }

    [Fact]
    public void AnAdSpinStopsOnItsPrizeGivesItThroughTheNewItemPanelAndTheThirdAdStartsTheCountToMidnight()
    {
        var g = new GameRun();
        g.OldPlayer().Seed("heroMaxLv", 20).Seed("spinADCount", 2).Seed("spinADResetTime", DateTime.Now.ToString());
        g.Run("wait 1", "tap " + Home + "btnSpin", "wait 1", "show", "tap " + Spin + "btnAD", "wait 8.5", "show", "quit");
        var s = Shows(g);
        Assert.Equal("1/3", Text(s[0], "txtAD"));
        // The prize under the pointer (top of the wheel, where prize 0 starts) is the one paid (prizes are random; twins look alike).
        var start = s[0].Single(l => l.Path.EndsWith("prizes/0/Text"));
        var top = s[1].Single(l => l.Path.Contains("prizes/") && l.X == start.X && l.Y == start.Y).Text;
        Assert.Equal(top.StartsWith("Lv.") ? "x1" : top, Text(s[1], "UINewItem(Clone)/lblName"));
        Assert.Null(Text(s[1], "btnAD/Text"));
        Assert.Matches(@"\d\d:\d\d:\d\d$", Text(s[1], "txtADTime"));
        Assert.Equal("3", Pref(g, "spinADCount"));
    }

    [Fact]
    public void QuestsCountMergesAndPayCoinsOrGemsAchievementsPayGemsByTierAndTheTagGoesWhenNothingIsLeft()
    {
        var g = new GameRun();
        g.OldPlayer().Seed("heroMaxLv", 10).Seed("gems", 100).Seed("heroIDs", "3,3,0,0,0,-1,-1,-1,-1,-1,-1,-1")
            .Seed("dailyQuests", "{\"keys\":[0,1,2,3],\"values\":[-1,0,-1,3]}").Seed("heroesGotHistory", "{\"keys\":[7],\"values\":[5]}");
        const string item = Quest + "containerQuest/UIQuestItem(Clone)", ach = Quest + "containerAchievement/UIAchievementItem(Clone)[1]";
        g.Run("wait 1", "show " + Home + "btnQuest/tag", "drag Canvas/Game/heroSlots/1 Canvas/Game/heroSlots/0", "wait 1.5",
            "tap " + Home + "btnQuest", "wait 1", "show", $"tap {item}[1]/imgBtn", "wait 0.5", "show", Claim, "wait 0.3",
            $"tap {ach}/imgBtn", "wait 0.5", "show", Claim, "wait 0.5", "show " + Home + "btnQuest/tag", "show", "quit");
        var s = Shows(g);
        // The tag shows while something is claimable (`show` of a hidden object prints "error: no ...").
        var blocks = g.Output.Split("\n--\n");
        Assert.DoesNotContain("error: no", blocks[0]);
        // The merge counts for the Merge quest and for the level-4 achievement.
        Assert.Equal("1/20", Text(s[1], "UIQuestItem(Clone)/progressBar/lblProgress"));
        Assert.Equal("1/5", Text(s[1], "UIAchievementItem(Clone)/progressBar/lblProgress"));
        Assert.Equal("x 5", Text(s[1], "UIQuestItem(Clone)[1]/lblReward"));
        Assert.Equal("x5", Text(s[2], "UINewItem(Clone)/lblName"));
        // Level 7, 5 got: the first tier pays 2 gems, then the row asks for 20.
        Assert.Equal("x2", Text(s[3], "UINewItem(Clone)/lblName"));
        Assert.EndsWith("error: no " + Home + "btnQuest/tag", blocks[4].TrimEnd());
        Assert.Equal("5/20", Text(s[5], "UIAchievementItem(Clone)[1]/progressBar/lblProgress"));
        Assert.Equal("107", Pref(g, "gems"));
    }

    [Fact]
    public void TooFewGemsForASpinGiveTheNoGemsToastAndNoSpin()
    {
        var g = new GameRun();
        g.OldPlayer().Seed("gems", 4);
        g.Run("wait 1", "tap " + Home + "btnSpin", "wait 0.5", "tap " + Spin + "btnGem", "wait 1", "show", "quit");
        Assert.Equal(DB_i18n.getRow("NoGems").zh_CN, g.Label("UIToast/root/lbl"));
        Assert.DoesNotContain("Audio: spin", g.Output);
        Assert.Equal("4", Pref(g, "gems"));
    }
}
