using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;
using static RulesGame;

// Prices, shop purchase types, offline earnings, slot unlocks and the angry boost, against the game's tables.
[Collection("game state")]
public class RulesEconomyTests
{
    public RulesEconomyTests() => Fresh();

    [Fact]
    public void FormatGroupsThousandsThenNamesEachFurtherThreeDigits()
    {
        Assert.Equal("999", GameData.Format(999));
        Assert.Equal("1,000", GameData.Format(1000));
        Assert.Equal("1,234K", GameData.Format(1234567));
        // Past the last unit (E, 24 groups) the unit stays E.
        Assert.Equal("1,000E", GameData.Format(BigInteger.Pow(10, 78)));
    }

    [Fact]
    public void APlantsPriceRisesWithItsOwnBuysAndRecyclesAt85Percent()
    {
        Assert.Equal(100, GameData.GetHeroPrice(1));
        Assert.Equal(85, GameData.GetPlantRecyclePrice(1));
        GameData.OnBuyHero(1);
        Assert.Equal(107, GameData.GetHeroPrice(1));
        GameData.OnBuyHero(1);
        Assert.Equal(114, GameData.GetHeroPrice(1)); // 100 * 1.07^2 = 114.49
        Assert.Equal(96, GameData.GetPlantRecyclePrice(1));
        Assert.Equal(1548, GameData.GetHeroPrice(2));
        GameData.OnBuyHero(2);
        Assert.Equal(1818, GameData.GetHeroPrice(2)); // other plants rise by 1.175: 1548 * 1.175 = 1818.9
        Assert.Equal(114, GameData.GetHeroPrice(1));
        GameData.OnBuyHero(60);
        Assert.Equal(BigInteger.Parse("13536334070854675000000000000"), GameData.GetHeroPrice(60));
        Assert.Equal(1, Context.persistent.GetHeroesGotHistory(2));
        // The home's suggested plant follows DB_buyButton for the best level: level 5 suggests plant 2.
        GameData.myMaxHeroLv = 5;
        UIHome.inst.UpdateSuggestHeroAndPrice();
        Assert.Equal("1,818", UIHome.inst.lblPrice.text);
        // Past 76 buys the price factor (1.175^80 = 400,892.5) times 10,000 no longer fits an int.
        Context.persistent.heroBuyTimes = new Dictionary<int, int> { [2] = 80 };
        Assert.Equal(620581578, GameData.GetHeroPrice(2));
    }

    [Fact]
    public void ShopRowsTakeTheirPurchaseTypeFromTheShopTable()
    {
        // Row 7: U U AD M M M M: the best two rows are not for sale, two below the best is the ad row.
        GameData.myMaxHeroLv = 7;
        Assert.Equal(GameData.PurchaseType.none, GameData.GetHeroPurchaseType(8));
        Assert.Equal(GameData.PurchaseType.none, GameData.GetHeroPurchaseType(7));
        Assert.Equal(GameData.PurchaseType.none, GameData.GetHeroPurchaseType(6));
        Assert.Equal(GameData.PurchaseType.ad, GameData.GetHeroPurchaseType(5));
        Assert.Equal(GameData.PurchaseType.coin, GameData.GetHeroPurchaseType(4));
        Assert.Equal(GameData.PurchaseType.coin, GameData.GetHeroPurchaseType(1));
        Assert.Equal(5, GameData.GetShopFocusHeroID());
        Assert.True(GameData.HasHeroByAD());
        // Row 14: U U G G M AD M M M; rows more than eight below the best sell for coins.
        GameData.myMaxHeroLv = 14;
        Assert.Equal(GameData.PurchaseType.gem, GameData.GetHeroPurchaseType(12));
        Assert.Equal(GameData.PurchaseType.gem, GameData.GetHeroPurchaseType(11));
        Assert.Equal(GameData.PurchaseType.coin, GameData.GetHeroPurchaseType(10));
        Assert.Equal(GameData.PurchaseType.ad, GameData.GetHeroPurchaseType(9));
        Assert.Equal(GameData.PurchaseType.coin, GameData.GetHeroPurchaseType(5));
        Assert.Equal(9, GameData.GetShopFocusHeroID());
        // No ad row yet: the focus is four below the best.
        GameData.myMaxHeroLv = 6;
        Assert.Equal(2, GameData.GetShopFocusHeroID());
        Assert.False(GameData.HasHeroByAD());
    }

    [Fact]
    public void AnAdBuyPutsTheShopAdRowOnA300SecondCooldownThatOutlivesARestart()
    {
        GameData.myMaxHeroLv = 7;
        Assert.False(GameData.ShopADInCD());
        GameData.RefreshShopADTime();
        Assert.True(GameData.ShopADInCD());
        // The phone's language changes before the next start.
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try { GameData.Init(); }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.True(GameData.ShopADInCD());
        Assert.False(UIHome.inst.tagShop.activeSelf);
        PlayerPrefs.SetString("shopADTime", DateTime.Now.AddSeconds(-290).ToString());
        GameData.Init();
        Assert.True(GameData.ShopADInCD());
        PlayerPrefs.SetString("shopADTime", DateTime.Now.AddSeconds(-301).ToString());
        GameData.Init();
        Assert.False(GameData.ShopADInCD());
    }

    [Fact]
    public void OfflineEarningsPayPerHourByTheCoefficientsAndPerPlantByLevel()
    {
        // Best level 1: the base is plant 1's price 100 / 3000, at least 1 a second; the hours pay 60 * 50, 30, 20, 15, 10, 5, 3, 2, then 1.
        Context.persistent.heroIDs = new[] { 1, 1, 0, -1 };
        Assert.Equal(0, GameData.GetOfflineEarnings(0));
        Assert.Equal(2 * (3000 + 900), GameData.GetOfflineEarnings(90));
        Context.persistent.heroIDs = new[] { 1, 0 };
        Assert.Equal(137 * 60, GameData.GetOfflineEarnings(600));
        // Best level 7: focus plant 5, the dearest of plants 1..5 is 49314, so 16 a second; a plant two levels
        // below the best earns 1 / 2.1^2 of it.
        GameData.myMaxHeroLv = 7;
        Context.persistent.heroIDs = new[] { 7, 5, 0, -1 };
        Assert.Equal(48000 + 10884, GameData.GetOfflineEarnings(60));
        // Best level 20: the best plant earns 874,557,000 an hour, a plant 19 levels below 1 / 2.1^19 of that.
        GameData.myMaxHeroLv = 20;
        Context.persistent.heroIDs = new[] { 20, 1 };
        Assert.Equal(874557000 + 660, GameData.GetOfflineEarnings(60));
    }

    [Fact]
    public void UnlockingASlotCostsItsPriceOnlyWhenLockedAndAffordable()
    {
        Board(0, 0, 0, 0, 0);
        Assert.Equal("1,500", GridMgr.grids[6].coinText.text);
        Assert.Equal("3,069K", GridMgr.grids[11].coinText.text);
        GameData.myCoins = 1599;
        Assert.True(GameData.unlockGrid(5));
        Assert.Equal(1499, GameData.myCoins);
        Assert.Equal("1499", PlayerPrefs.GetString("coins"));
        Assert.Equal(0, Context.persistent.heroIDs[5]);
        Assert.Equal(0, HeroMgr.heroIDs[5]);
        Assert.False(GridMgr.grids[5].gameObject.activeSelf);
        Assert.False(GameData.unlockGrid(5));
        Assert.Equal(1499, GameData.myCoins);
        GameData.myCoins = 1500;
        GuideMgr.isActivating = true;
        try { Assert.False(GameData.unlockGrid(6)); }
        finally { GuideMgr.isActivating = false; }
        Assert.True(GameData.unlockGrid(6));
        Assert.Equal(0, GameData.myCoins);
        GridMgr.grids[5].gameObject.SetActive(true);
        GridMgr.grids[6].gameObject.SetActive(true);
    }

    [Fact]
    public void AngryBoostAdds30SecondsUpTo150AndDoublesThePlantsSpeedWhileItRuns()
    {
        Board(1);
        var plant = HeroMgr.heroes[0];
        Frames(1);
        Assert.Equal(1, plant.armature.animation.timeScale);
        GameData.addAngryTime("test");
        Assert.Equal(30000, GameData.getAngryTime());
        for (var i = 0; i < 5; i++) GameData.addAngryTime("test");
        Assert.Equal(150000, GameData.getAngryTime());
        Frames(61);
        Assert.Equal("02:29", UIHome.inst.angryTime.text);
        Assert.Equal(2, plant.armature.animation.timeScale);
        Assert.True(plant.fxAngry.activeSelf);
        GameData._angryTime = 0;
        Frames(2);
        Assert.False(UIHome.inst.angryTime.gameObject.activeSelf);
        Assert.Equal(1, plant.armature.animation.timeScale);
    }
}
