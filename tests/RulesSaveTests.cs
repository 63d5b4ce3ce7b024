using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;
using static RulesGame;

// The save (PlayerPersistent in PlayerPrefs): defaults, stored formats, and what the start makes of the saved time.
[Collection("game state")]
public class RulesSaveTests
{
    public RulesSaveTests() => Fresh();

    [Fact]
    public void ANewSaveStartsWith1000CoinsFiveOpenSlotsAndNoDates()
    {
        PlayerPrefs.DeleteAll();
        var p = new PlayerPersistent();
        Assert.Equal(1000, p.coins);
        Assert.Equal(new[] { 0, 0, p.gems, p.spinADCount, p.droneUnlocked, p.ratingsRejected }, new[] { 0, 0, 0, 0, 0, 0 });
        Assert.Equal(new[] { 1, 1, 1 }, new[] { p.level, p.wave, p.heroMaxLv });
        Assert.Equal(new[] { 0, 0, 0, 0, 0, -1, -1, -1, -1, -1, -1, -1 }, p.heroIDs);
        Assert.Empty(p.pot2);
        Assert.Empty(p.pot3);
        Assert.Empty(p.heroBuyTimes);
        Assert.Empty(p.dailyQuests);
        Assert.Empty(p.heroesGotHistory);
        Assert.Empty(p.achievementsClaimed);
        Assert.False(p.GMed);
        Assert.Equal("", p.uid);
        Assert.Equal(1, p.lastPlayTime.Year);
        Assert.Equal(new DateTime(1970, 1, 1), p.lastGiftPlantTime);
        Assert.Equal(new DateTime(1970, 1, 1), p.spinADResetTime);
        Assert.Equal(new DateTime(1970, 1, 1), p.ratingsRejectDate);
        // A nickname is made up once and kept.
        Assert.False(string.IsNullOrEmpty(p.nickname));
        Assert.Equal(p.nickname, new PlayerPersistent().nickname);
    }

    [Fact]
    public void SavedValuesAreStoredAsTextListsJsonKeyValueListsAndDateStringsAndReadBack()
    {
        PlayerPrefs.DeleteAll();
        var p = new PlayerPersistent();
        p.heroIDs = new[] { 12, 0, -1 };
        Assert.Equal("12,0,-1", PlayerPrefs.GetString("heroIDs"));
        p.pot3 = new[] { 6, 6 };
        Assert.Equal("6,6", PlayerPrefs.GetString("pot3"));
        p.coins = BigInteger.Pow(10, 30);
        Assert.Equal("1" + new string('0', 30), PlayerPrefs.GetString("coins"));
        p.heroBuyTimes = new Dictionary<int, int> { [1] = 3, [2] = 1 };
        Assert.Equal("{\"keys\":[1,2],\"values\":[3,1]}", PlayerPrefs.GetString("heroBuyTimes"));
        p.AddQuestProgress(QuestData.EQuest.Win);
        Assert.Equal("{\"keys\":[2],\"values\":[1]}", PlayerPrefs.GetString("dailyQuests"));
        p.MarkAchievementClaimed(2, 1);
        p.AddHeroGotHistory(7);
        p.GMed = true;
        Assert.Equal(1, PlayerPrefs.GetInt("GMed"));
        var t = new DateTime(2024, 3, 5, 14, 7, 9);
        p.lastPlayTime = t;
        Assert.Equal(t.ToString(), PlayerPrefs.GetString("lastPlayTime"));

        var q = new PlayerPersistent();
        Assert.Equal(new[] { 12, 0, -1 }, q.heroIDs);
        Assert.Equal(new[] { 6, 6 }, q.pot3);
        Assert.Equal(BigInteger.Pow(10, 30), q.coins);
        Assert.Equal(3, q.heroBuyTimes[1]);
        Assert.Equal(1, q.GetQuestProgress(QuestData.EQuest.Win));
        Assert.Equal(1, q.GetAchievementClaimed(2));
        Assert.Equal(1, q.GetHeroesGotHistory(7));
        Assert.True(q.GMed);
        Assert.Equal(t, q.lastPlayTime);
    }

    [Fact]
    public void TheStartTellsNewFromReturningPlayersByTheSavedTimeAndResetsQuestsOnANewDay()
    {
        var events = Context.eventCenter;
        var quests = new Dictionary<QuestData.EQuest, int> { [QuestData.EQuest.Merge] = 5, [QuestData.EQuest.Login] = -1 };
        void Start(DateTime? saved)
        {
            PlayerPrefs.DeleteAll();
            var p = new PlayerPersistent { dailyQuests = quests };
            if (saved != null) p.lastPlayTime = saved.Value;
            Context.offlineTime = 0;
            Context.Init();
        }
        try
        {
            Start(null);
            Assert.Equal(PlayerType.new_player, Context.playerType);
            Assert.Equal(0, Context.offlineTime);
            Assert.Equal(1, Context.persistent.GetQuestProgress(QuestData.EQuest.Login));
            Assert.Equal(0, Context.persistent.GetQuestProgress(QuestData.EQuest.Merge));
            Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("lastPlayTime"))).TotalSeconds < 2);

            var saved = DateTime.Now.AddMinutes(-2);
            Start(saved);
            Assert.Equal(PlayerType.old_player, Context.playerType);
            Assert.InRange(Context.offlineTime, 119, 125);
            var sameDay = saved.Date == DateTime.Today;
            Assert.Equal(sameDay ? 5 : 0, Context.persistent.GetQuestProgress(QuestData.EQuest.Merge));

            Start(DateTime.Now.AddDays(-1));
            Assert.Equal(1, Context.persistent.GetQuestProgress(QuestData.EQuest.Login));
            Assert.Equal(0, Context.persistent.GetQuestProgress(QuestData.EQuest.Merge));

            // A clock set back leaves no negative offline time.
            Start(DateTime.Now.AddHours(1));
            Assert.Equal(PlayerType.old_player, Context.playerType);
            Assert.Equal(0, Context.offlineTime);
        }
        finally
        {
            Context.eventCenter = events;
            Context.offlineTime = 0;
        }
    }
}
