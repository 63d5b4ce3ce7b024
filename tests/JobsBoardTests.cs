/*
 * Runs the game through GameRun for the board jobs and checks labels, slot levels and the saved
 * heroIDs. Old seeds a returning player whose last six of twelve slots are locked, with an airdrop
 * stamped now so none is due. Drag builds a slot-to-slot drag command. Plant finds a slot's level
 * label by its fixed screen position, so the board is read by where a plant sits, not by object
 * name.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Jobs 1-6 through the start: home screen, tutorial, buying, dragging plants, selling, unlocking slots.
public class JobsBoardTests
{
    const string Buy = "tap Canvas/UIHome/bottom/btnBuy", Slot = "Canvas/Game/heroSlots/";

    // An old player with slots 0-5 as given (0 free, -1 locked, else a level), the rest locked, no airdrop due.
    static GameRun Old(string slots = "0,0,0,0,0,-1", int best = 1) => new GameRun().OldPlayer()
        .Seed("lastGiftPlantTime", DateTime.Now.ToString()).Seed("heroMaxLv", best).Seed("heroIDs", slots + ",-1,-1,-1,-1,-1,-1");

    static string Drag(int from, int to) => $"drag {Slot}{from} {Slot}{to}";

    // The level label shown on a slot in the last `show`, or in the one showFromEnd shows back (null: no plant there).
    static string Plant(GameRun g, int slot, int showFromEnd = 1)
    {
        // Slots form a three-column grid, with x from slot % 3 and y from slot / 3. For example,
        // slot 4 gives 4 % 3 = 1, so x = 0, and 4 / 3 = 1, so y = 30: the key is "/textLevel (0,
        // 30) ".
        var at = $"/textLevel ({new[] { -170, 0, 170 }[slot % 3]}, {new[] { 140, 30, -80, -190 }[slot / 3]}) ";
        // Reversing puts the tail after the last separator first. So Skip(1) gives the last show
        // and Skip(2) the one before it.
        var line = g.Output.Split("\n--\n").Reverse().Skip(showFromEnd).First().Split('\n').FirstOrDefault(l => l.Contains(at));
        // Returns the text after the position, such as "Lv.2", or null when no label sits at that
        // spot.
        return line?.Substring(line.IndexOf(at) + at.Length).TrimEnd('\r');
    }

    static string Saved(GameRun g) => Regex.Match(g.Prefs, "\"heroIDs\":\"([^\"]*)").Groups[1].Value;

    [Fact]
    public void StartShowsTheNewPlayersHomeScreenInitsTheSdkAndSchedulesReminders()
    {
        var g = new GameRun();
        g.Env["GAME_AB_GROUP"] = "B";
        g.Run("wait 1", "show", "quit");
        // A new player's starting values, plus the AB label that group B prints.
        Assert.Equal(new[] { "1,000", "0", "1", "1/3", "100", "AB:True" },
            new[] { "lblCoins", "lblGems", "lblLevelCrt", "lblWave", "btnBuy/lblPrice", "txtABTest" }.Select(g.Label));
        Assert.Contains("LGSDK: init", g.Output);
        Assert.Contains("gt_start_play", g.Output);
        // Seven reminders are scheduled at start.
        Assert.Equal(7, Regex.Matches(g.Output, "Notification: in ").Count);
    }

    [Fact]
    public void TheTutorialLeadsThroughBuyMergeClaimMoveAndBuyThenStartsTheEnemies()
    {
        var g = new GameRun();
        // A merge drop on slot 0 but outside the lit circle is dropped, and a drag begun outside the circle then moves nothing.
        g.Run("tap Canvas/UIHome/bottom/btnShop", Buy, "wait 0.3", Buy, "wait 0.3", "dragat 0 229 -245 229", "dragat 170 229 -170 229", "wait 0.3", "show",
            Drag(1, 0), "wait 2.3",
            "tap Canvas/UIHome/UINewHero(Clone)/btnClaim", "wait 0.3", Drag(0, 3), "wait 0.3", Buy, "wait 0.3", Buy, "wait 0.5", "show", "quit");
        // Tapping the shop during the tutorial does not open it.
        Assert.DoesNotContain("UIShop", g.Output);
        // The earlier show holds only the two bought plants. Both off-circle drags left them where
        // they were.
        Assert.Equal(new[] { "Lv.1", "Lv.1" }, Enumerable.Range(0, 2).Select(i => Plant(g, i, 2)));
        // Trace: the buys fill slots 0 and 1, and Drag(1, 0) merges them into a level 2. That
        // plant is then moved to slot 3, and the last two buys refill slots 0 and 1.
        Assert.Equal(new[] { "Lv.1", "Lv.1", null, "Lv.2" }, Enumerable.Range(0, 4).Select(i => Plant(g, i)));
        Assert.Equal("赚更多的钱来获得解锁新的植物", g.Label("UIToast/root/lbl"));
        // The last show has no guide left once the tutorial ends.
        Assert.DoesNotContain("Canvas/Guide/", g.Output.Split("\n--\n")[^2]);
        Assert.Contains("Audio: rat", g.Output);
    }

    [Fact]
    public void BuyingPutsALevel1PlantInTheFirstFreeSlotForItsPriceAndRaisesThePrice()
    {
        var g = Old();
        g.Run("wait 0.3", Buy, "wait 1.6", "show", "quit");
        Assert.Equal("Lv.1", Plant(g, 0));
        // One buy takes the price of 100 from the 1,000 coins, and the next price reads 107.
        Assert.Equal("900", g.Label("lblCoins"));
        Assert.Equal("107", g.Label("btnBuy/lblPrice"));
    }

    [Fact]
    public void DraggingMovesSwapsAndMergesAndANewBestLevelPaysOnClaim()
    {
        var g = Old("1,1,4,4,0,-1", 4);
        // Trace: 0→4 moves the level 1 to the empty slot 4. 4→2 swaps it with the level 4. 1→2
        // merges two 1s into a 2. 3→4 merges two 4s into the new best, 5.
        g.Run("wait 0.3", Drag(0, 4), Drag(4, 2), Drag(1, 2), "wait 0.8", Drag(3, 4), "wait 1.2", "show",
            "tap Canvas/UIHome/UINewHero(Clone)/btnClaim", "wait 1.6", "show", "quit");
        Assert.Contains("UINewHero(Clone)/lblLevel (0, 60) 等级 5", g.Output);
        Assert.Equal(new[] { null, null, "Lv.2", null, "Lv.5" }, Enumerable.Range(0, 5).Select(i => Plant(g, i)));
        Assert.Equal("0,0,2,0,5,-1,-1,-1,-1,-1,-1,-1", Saved(g));
        Assert.Equal("3", g.Label("lblGems"));
        Assert.Equal("2,548", g.Label("lblCoins")); // 1,000 and the price of plant 2 (the new best 5 less 3): 1,548
        // The new-hero panel is gone after the claim.
        Assert.Null(g.Label("UINewHero(Clone)/lblLevel"));
    }

    [Fact]
    public void APlantDroppedOnTheTrashIsSoldAndATapOnTheTrashTellsHow()
    {
        var g = Old("3,0,0,0,0,-1", 3);
        g.Run("wait 0.3", $"drag {Slot}0 Canvas/Game/btnTrash", "wait 1.6", "tap Canvas/Game/btnTrash", "show", "quit");
        Assert.Null(Plant(g, 0));
        // Selling frees slot 0, and the rest of the board is unchanged.
        Assert.StartsWith("0,0,0,0,0,-1", Saved(g));
        Assert.Equal("6,923", g.Label("lblCoins")); // 1,000 and 85% of plant 3's price 6,969
        // A plain tap on the trash gives a hint toast instead of selling.
        Assert.Equal("拖动到这里以卖出", g.Label("UIToast/root/lbl"));
    }

    [Fact]
    public void TappingALockedSlotOpensItForItsPrice()
    {
        var g = Old();
        g.Run("wait 0.3", "tap Canvas/Game/gridLayer/Grid(Clone)", "wait 1.6", "show", "quit");
        // Unlocking slot 5 costs 100 coins.
        Assert.Equal("900", g.Label("lblCoins"));
        Assert.Equal("1,500", g.Label("Grid(Clone)/coinText"));
        // The unlocked slot is saved as 0, free, in heroIDs.
        Assert.StartsWith("0,0,0,0,0,0,-1", Saved(g));
    }

    [Fact]
    public void BuyingOrUnlockingWithTooFewCoinsOrNoFreeSlotIsRefusedWithAToast()
    {
        // Five plants fill every open slot and only 50 coins are seeded, so both the buy and the
        // unlock must fail.
        var g = Old("1,1,1,1,1,-1").Seed("coins", "50");
        g.Run("wait 0.3", Buy, "show UIToast", "tap Canvas/Game/gridLayer/Grid(Clone)", "show", "quit");
        // The buy is refused for lack of a free slot, checked in the show right after it. The last
        // toast is the unlock's refusal for coins.
        Assert.Matches("UIToast/root/lbl .* 位置不够啦！", g.Output);
        Assert.Equal("金币不足", g.Label("UIToast/root/lbl"));
        // The locked slot still asks 100, so nothing was unlocked.
        Assert.Equal("100", g.Label("Grid(Clone)/coinText"));
        // Seed rewrites prefs.json in the same data folder, so the second run starts with a free
        // slot 0 but still only 50 coins.
        g.Seed("coins", "50").Seed("heroIDs", "0,1,1,1,1,-1,-1,-1,-1,-1,-1,-1");
        g.Run("wait 0.3", Buy, "wait 0.3", "show", "quit");
        Assert.Equal("金币不足", g.Label("UIToast/root/lbl"));
        // The refused buy leaves slot 0 empty.
        Assert.Null(Plant(g, 0));
    }
}
