/*
 * Drives the built game through GameRun with scripted commands, then checks the printed `show`
 * blocks and the saved prefs.json. Old seeds a returning player before the process starts: the
 * slots, the best plant level and the last airdrop time. The default gift of -86400 stamps that
 * time a day after now, while gift: 20 stamps it 20 seconds ago. Output is split on the "\n--\n"
 * that ends each `show`. With n shows this gives n blocks plus a tail, so [^2] is the last show
 * and [^3] the one before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Jobs 7-10 through the start: waves and the boss, airdrop pots, the drone bonus, the angry boost.
public class JobsBattleTests
{
    const string Home = "Canvas/UIHome/", Uav = Home + "container/UIUAVBonus(Clone)/", Angry = Home + "container/UIAngry(Clone)/";

    // An old player with the twelve slots as given, best plant level `best`, and no airdrop due unless `gift` seconds ago.
    static GameRun Old(string slots, int best = 1, int gift = -86400) => new GameRun().OldPlayer()
        .Seed("heroIDs", slots).Seed("heroMaxLv", best).Seed("lastGiftPlantTime", DateTime.Now.AddSeconds(-gift).ToString());

    /// <summary>
    /// The pattern needs a quoted value. An int pref, a missing key or an empty string all give ""
    /// here, never null.
    /// </summary>
    static string Saved(GameRun g, string key) => Regex.Match(g.Prefs, $"\"{key}\":\"([^\"]*)").Groups[1].Value;

    /// <summary>
    /// Counts non-overlapping literal matches. Escape keeps the parentheses and dots in part from
    /// acting as regex syntax.
    /// </summary>
    static int Count(string s, string part) => Regex.Matches(s, Regex.Escape(part)).Count;

    [Fact]
    public void KillsPayCoinsAClearedWaveAdvancesAndTheBossWinLeadsToLevel2()
    {
        var g = Old("10,10,10,10,10,-1,-1,-1,-1,-1,-1,-1").Seed("GM", 1);
        var cmds = new List<string> { $"type {Home}bottom/GM/level 1 2", $"tap {Home}bottom/GM/GotoLevel" };
        // Each of the 26 one-second rounds shows the battle layer, the wave label, the boss
        // warning and the boss-win panel. A `show` of an absent object prints an "error: no" line
        // instead.
        for (var i = 0; i < 26; i++) cmds.AddRange(new[] { "wait 1", "show Canvas/Game/battleLayer", $"show {Home}lblWave", $"show {Home}bossComing", $"show {Home}UIBossWin(Clone)" });
        g.Run(cmds.Append("show Canvas/UIHome").Append("quit").ToArray());
        Assert.Matches(@"fxDeadCoin\(Clone\)/Text \(\S+ \S+\) \+\d", g.Output);
        Assert.Contains("lblWave (0, 430) 3/3", g.Output);
        // Every round prints either the boss-coming object or an error for it. So fewer than 26
        // errors means it was shown at least once.
        Assert.True(Count(g.Output, $"error: no {Home}bossComing") < 26, "the boss-coming animation never showed");
        Assert.Matches(@"UIBossWin\(Clone\)/lblCoin \(0, 100\) \+[1-9]", g.Output);
        Assert.Contains("UIBossWin(Clone)/lblCounting (0, 0) 00:05", g.Output);
        // Label reads only the last show, the one of Canvas/UIHome, where the countdown must be
        // gone.
        Assert.Null(g.Label("lblCounting"));
        Assert.Equal(new[] { "2", "1/4" }, new[] { "lblLevelCrt", "lblWave" }.Select(g.Label));
        // level is kept as an int, so it is matched unquoted here rather than through Saved.
        Assert.Equal(2, int.Parse(Regex.Match(g.Prefs, "\"level\":(\\d+)").Groups[1].Value));
    }

    [Fact]
    public void QueuedPotsDropFirstThenTheDueAirdropATapOrEightSecondsOpenThem()
    {
        // Five empty slots, a queued pot3 holding level 7, and an airdrop stamped 20 seconds ago,
        // so it is already due.
        var g = Old("0,0,0,0,0,-1,-1,-1,-1,-1,-1,-1", gift: 20).Seed("pot3", "7");
        g.Run("wait 0.5", "tap Canvas/Game/battleLayer/HeroBase(Clone)/container/HuaPen3(Clone)", "wait 1", "show Canvas/Game/battleLayer", "wait 8", "show Canvas/Game/battleLayer", "quit");
        // [^3] is the show taken one second after the tap, before the eight-second wait.
        var first = g.Output.Split("\n--\n")[^3];
        // Slot 0 sits at (-170, 140) and slot 1 at (0, 140). So the queued level-7 pot has landed
        // while slot 1 is still empty.
        Assert.Contains("HeroBase(Clone)/textLevel (-170, 140) Lv.7", first);
        Assert.DoesNotContain("(0, 140)", first);
        Assert.Equal("Lv.1", g.Label("HeroBase(Clone)[1]/textLevel"));
        // After both pots open, slot 0 holds the queued 7 and slot 1 the airdrop's level 1.
        Assert.Equal("7,1,0,0,0", string.Join(",", Saved(g, "heroIDs").Split(',').Take(5)));
        // Saved gives "" whether pot3 was emptied or removed.
        Assert.Equal("", Saved(g, "pot3"));
    }

    [Fact]
    public void TheDroneComesFromBestLevel5AndItsAdGivesFourSuperPots()
    {
        var g = Old("5,0,0,0,0,-1,-1,-1,-1,-1,-1,-1", best: 5);
        g.Run("wait 10.3", $"tap {Home}droneContainer/drone", "wait 1", $"show {Uav.TrimEnd('/')}", $"tap {Uav}adBtn", "wait 1", "show", "quit");
        Assert.Matches(@"UIUAVBonus\(Clone\)/adBtn/Text \(\S+ \S+\) x4", g.Output);
        Assert.Null(g.Label("uavBonus-title"));
        // Four super pots fill slots 1 to 4 with level 3, and slot 0 keeps its 5.
        Assert.Equal("5,3,3,3,3", string.Join(",", Saved(g, "heroIDs").Split(',').Take(5)));
        // One landing sound per pot.
        Assert.Equal(4, Count(g.Output, "Audio: flower-pot-land"));
    }

    [Fact]
    public void GroupBGetsTheDroneTutorialWhenLevel5IsReached()
    {
        var g = Old("4,4,0,0,0,-1,-1,-1,-1,-1,-1,-1", best: 4);
        g.Env["GAME_AB_GROUP"] = "B";
        // Dragging slot 1's level 4 onto slot 0's merges them into the first level 5. The new-hero
        // claim comes before the guide is shown.
        g.Run("wait 0.5", "drag Canvas/Game/heroSlots/1 Canvas/Game/heroSlots/0", "wait 2", $"tap {Home}UINewHero(Clone)/btnClaim", "wait 1.2",
            "show Canvas/Guide", $"tap {Home}droneContainer/drone", "wait 1", $"tap {Uav}adBtn", "wait 0.5", "show", "quit");
        Assert.Contains("Canvas/Guide/TapDrone/guide-8", g.Output);
        // The final show, taken after the drone ad, has no guide object left.
        Assert.DoesNotContain("Canvas/Guide/", g.Output.Split("\n--\n")[^2]);
        Assert.Equal("5,3,3,3,3", string.Join(",", Saved(g, "heroIDs").Split(',').Take(5)));
    }

    [Fact]
    public void TheAngryAdAndGemsAddUpTo150SecondsPlantsAttackTwiceAsFastThenNoGems()
    {
        var g = Old("0,0,1,0,0,-1,-1,-1,-1,-1,-1,-1").Seed("gems", 15);
        g.Run(new[] { "wait 5", $"tap {Home}btnAngry", "wait 0.3", $"tap {Angry}btnAD", "wait 5", "show", $"tap {Home}btnAngry", "wait 0.3" }
            .Concat(Enumerable.Repeat($"tap {Angry}btnGem", 6)).Concat(new[] { "show", "quit" }).ToArray());
        // Block [0] is the first show, taken five seconds after the angry ad.
        var first = g.Output.Split("\n--\n")[0];
        // The analytics line for the angry item marks when the boost began. Hits are counted on
        // each side of it.
        var at = first.IndexOf("\"item_type\":\"angry\"");
        int before = Count(first.Substring(0, at), "Audio: hit"), after = Count(first.Substring(at), "Audio: hit");
        Assert.Matches(@"btnAngry/angryTime \(\S+ \S+\) 00:2[4-6]\n", first);
        Assert.DoesNotContain("angry-title", first);
        // At least three more hits after the boost than in the same block before it.
        Assert.True(after >= before + 3, $"hits before {before}, after {after}");
        // The last show comes after the ad and six gem taps, and the timer is capped at 02:30.
        Assert.Equal("02:30", g.Label(Angry + "angryTime"));
        Assert.Equal("宝石不足", g.Label("UIToast/root/lbl"));
        // All 15 seeded gems are spent before the refusal toast.
        Assert.Contains("\"gems\":0", g.Prefs);
    }
}
