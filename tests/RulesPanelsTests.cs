/*
 * Drives the game's panels through their public and private members to check when the rating
 * prompt may show, how the rank score string is built, and the lucky spin's prizes, cost and daily
 * ad spins. Every test starts from Fresh() and sits in the "game state" collection, so xUnit runs
 * them one at a time against the one shared static game. Panels are opened through UIHome, given a
 * few Frames to load, then fetched with Panel<T>. Private fields are read and written by name
 * through Get, Set and Call. Printed captures console output so the link a button opens can be
 * checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static RulesGame;

// The rating prompt, the rank score and the lucky spin's prizes and daily ads.
[Collection("game state")]
public class RulesPanelsTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the game before every test and no
    /// test sees another's save.
    /// </summary>
    public RulesPanelsTests() => Fresh();

    /// <summary>
    /// Sends Console.Out to a buffer while the action runs and returns what it wrote. The finally
    /// puts the old writer back even if the action throws, so later output still reaches the
    /// console.
    /// </summary>
    static string Printed(Action a)
    {
        var old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { a(); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    [Fact]
    public void TheRatingPromptAsksUntilRatedOrRefusedTwiceAndAfterOneRefusalOnlyAnotherDay()
    {
        var p = Context.persistent;
        // Clears the once-per-session flag so the first check depends only on the saved refusal
        // count and date.
        Set(typeof(UIRatings), "_showed", false);
        Assert.True(UIRatings.ShouldPrompt());
        // One refusal dated today blocks the prompt, the same refusal dated yesterday allows it,
        // two refusals block it for good, and -1 (already rated) blocks it too.
        p.ratingsRejected = 1;
        p.ratingsRejectDate = DateTime.Today;
        Assert.False(UIRatings.ShouldPrompt());
        p.ratingsRejectDate = DateTime.Today.AddDays(-1);
        Assert.True(UIRatings.ShouldPrompt());
        p.ratingsRejected = 2;
        Assert.False(UIRatings.ShouldPrompt());
        p.ratingsRejected = -1;
        Assert.False(UIRatings.ShouldPrompt());

        // Once shown, not again this session; "no" counts a refusal dated today.
        p.ratingsRejected = 0;
        UIHome.inst.LoadAndShowUI("UIRatings");
        Frames(3);
        Assert.False(UIRatings.ShouldPrompt());
        // The refusal is written through to PlayerPrefs, and a fresh PlayerPersistent reads the
        // date back from there.
        Panel<UIRatings>().OnTapNO();
        Assert.Equal(1, PlayerPrefs.GetInt("ratingsRejected"));
        Assert.Equal(DateTime.Today, new PlayerPersistent().ratingsRejectDate);
        // With the session flag cleared again the prompt still stays off, because the refusal just
        // recorded is dated today.
        Set(typeof(UIRatings), "_showed", false);
        Assert.False(UIRatings.ShouldPrompt());

        // Stars 1-3 turn "rate" into feedback by mail, 4-5 open the store page; either way it is never asked again.
        Frames(1);
        // Each string is the start of what OnTapRate writes to the console when it opens a link.
        // Star 3 stands for the low group and 5 for the high.
        foreach (var (star, url) in new[] { (3, "OpenURL: mailto:"), (5, "OpenURL: market://details?id=") })
        {
            UIHome.inst.LoadAndShowUI("UIRatings");
            Frames(3);
            var r = Panel<UIRatings>();
            // A star press is simulated through its EventTrigger with no event data.
            r.stars[star - 1].GetComponent<EventTrigger>().OnPointerDown(null);
            Assert.Equal(Context.GetText(star < 4 ? "button-feedback" : "button-5rating"), r.txtBtnYes.text);
            Assert.Contains(url, Printed(r.OnTapRate));
            // -1 is the rated mark that makes ShouldPrompt false above.
            Assert.Equal(-1, p.ratingsRejected);
            Frames(1);
        }
    }

    [Fact]
    public void TheRankScoreIsLevelWaveBestPlantAndBoardProgressInFixedDigits()
    {
        // RankData is looked up by name in the game's assembly, so its static methods are reached
        // through Call.
        var rank = typeof(GameData).Assembly.GetType("RankData");
        var p = Context.persistent;
        p.level = 3;
        p.wave = 2;
        GameData.myMaxHeroLv = 7;
        // Progress: the board's plants as powers of two over 2^best: (2^6 + 2^5) / 2^7 = 0.75.
        p.heroIDs = new[] { 7, 6, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        // Reads as level 3, wave 02, best plant 07, then the 0.75 progress written as 07500.
        Assert.Equal("3020707500", Call(rank, "GetMyRankScore"));
        p.level = 12;
        p.wave = 5;
        GameData.myMaxHeroLv = 60;
        p.heroIDs = Enumerable.Repeat(60, 12).ToArray();
        Assert.Equal("12056060000", Call(rank, "GetMyRankScore"));
        // The rank function opens once heroMaxLv is 7; at 6 it stays closed.
        p.heroMaxLv = 6;
        Assert.False((bool)Call(rank, "IsFunctionOpen"));
        p.heroMaxLv = 7;
        Assert.True((bool)Call(rank, "IsFunctionOpen"));
    }

    [Fact]
    public void TheSpinOffersOneAOneSAndFourWeightedPrizesAndLandsOnTheFirstWeightedPick()
    {
        UIHome.inst.OnTapSpin();
        Frames(3);
        var spin = Panel<UISpin>();
        // The six turntable row ids the wheel shows, in slot order.
        var ids = (List<int>)Get(typeof(UISpin), "_prizeIDs", spin);
        string Rarity(int id) => DB_turntable.getRow(id.ToString()).rarity;
        Assert.Equal(6, ids.Count);
        Assert.Contains(ids, id => Rarity(id) == "A");
        Assert.Contains(ids, id => Rarity(id) == "S");
        // Best level 1: DB_spinLevel gives plant 1 for every rarity, so coin prizes are plant 1's price.
        var labels = new Dictionary<string, string> { ["coin"] = "x100", ["plant"] = "Lv.1", ["gem"] = "x10", ["speedup"] = "60s", ["drone"] = "x4" };
        // The label in slot i must match the type of prize i, so the id list and the wheel's
        // children share one order.
        for (var i = 0; i < 6; i++)
            Assert.Equal(labels[DB_turntable.getRow(ids[i].ToString()).type], spin.trPrizes.GetChild(i).Find("Text").GetComponent<UnityEngine.UI.Text>().text);
        // Reopening keeps the prizes until a spin.
        UnityEngine.Object.Destroy(spin.gameObject);
        UIHome.inst.OnTapSpin();
        Frames(3);
        spin = Panel<UISpin>();
        Assert.Equal(ids, (List<int>)Get(typeof(UISpin), "_prizeIDs", spin));

        // The target is a weighted pick: each row's chance is its weight over the table's total (42).
        const int n = 5000;
        // Counted by row id from 1 to 11; index 0 stays unused.
        var hits = new int[12];
        for (var k = 0; k < n; k++)
        {
            // ResetPrizes(false) rerolls the prizes and the target on each round without spinning.
            Call(typeof(UISpin), "ResetPrizes", spin, false);
            hits[((List<int>)Get(typeof(UISpin), "_prizeIDs", spin))[(int)Get(typeof(UISpin), "_prizeTargetIndex")]]++;
        }
        Frames(2);
        double W(int id) => DB_turntable.getRow(id.ToString()).weight;
        var total = Enumerable.Range(1, 11).Sum(W);
        // Each row's share of the 5000 picks must fall within 0.025 of weight/total. For example,
        // a row of weight 6 would expect 6/42 ≈ 0.143, so 0.118 to 0.168.
        for (var id = 1; id <= 11; id++) Assert.InRange(hits[id] / (double)n, W(id) / total - 0.025, W(id) / total + 0.025);
    }

    [Fact]
    public void AGemSpinCostsFiveGemsAndItsSpeedUpPrizeGrantsTheSecondsItShows()
    {
        var speedup = Enumerable.Range(1, 11).First(id => DB_turntable.getRow(id.ToString()).type == "speedup");
        // Six copies of the speed-up row make every slot the wheel can land on pay speed-up.
        Set(typeof(UISpin), "_prizeIDsEarlier", Enumerable.Repeat(speedup, 6).ToList());
        UIHome.inst.OnTapSpin();
        Frames(3);
        GameData.myGems = 5;
        Panel<UISpin>().OnTapGem();
        Assert.Equal(0, GameData.myGems);
        // A hundred frames of 0.1 s give the wheel time to stop and show the prize panel.
        Frames(100, 0.1f);
        var item = Panel<UINewItem>();
        Assert.Equal("60s", item.lblName.text);
        item.OnTapClaim();
        // The 60 s shown comes back from getAngryTime as 60000, so the boost is held in
        // milliseconds.
        Assert.Equal(60000, GameData.getAngryTime());
        // Clears the boost so later tests don't start with it.
        GameData._angryTime = 0;
    }

    [Fact]
    public void TheSpinGivesThreeAdSpinsADayAndANewDayResetsThem()
    {
        var p = Context.persistent;
        // Three ads used and a reset time of now leave no ad spins for today.
        p.spinADCount = 3;
        p.spinADResetTime = DateTime.Now;
        Assert.False(UISpin.HasADTimes());
        UIHome.inst.OnTapSpin();
        Frames(3);
        var spin = Panel<UISpin>();
        Assert.False(spin.btnAD.gameObject.activeSelf);
        Frames(30);
        // With none left the panel shows the wait until the next reset as hh:mm:ss.
        Assert.Matches(@"\d\d:\d\d:\d\d", spin.txtADTime.text);
        UnityEngine.Object.Destroy(spin.gameObject);
        // A reset time one day old counts as a new day.
        p.spinADResetTime = DateTime.Now.AddDays(-1);
        Assert.True(UISpin.HasADTimes());
        UIHome.inst.OnTapSpin();
        Frames(3);
        Assert.True(Panel<UISpin>().btnAD.gameObject.activeSelf);
        Assert.Equal("3/3", Panel<UISpin>().txtAD.text);
        // Opening the panel on the new day saves a used count of 0 and shows 3/3 left.
        Assert.Equal(0, PlayerPrefs.GetInt("spinADCount"));
        // Two of the three used still leaves one.
        p.spinADCount = 2;
        Assert.True(UISpin.HasADTimes());
    }
}
