/*
 * Checks what Context.Init makes of the saved last-play time: whether the player is new or
 * returning, how long they were away, and whether daily quests reset. Start wipes PlayerPrefs,
 * writes a PlayerPersistent holding a Merge count of 5 and a finished Login quest, optionally sets
 * lastPlayTime, then runs Init as a game start would.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static RulesGame;

// The save (PlayerPersistent in PlayerPrefs): what the start makes of the saved time.
[Collection("game state")]
public class RulesSaveTests
{
    public RulesSaveTests() => Fresh();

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
            // Zeroes offline time so each start measures its own.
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
            // Init stamps the current time as the last play.
            Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("lastPlayTime"))).TotalSeconds < 2);

            var saved = DateTime.Now.AddMinutes(-2);
            Start(saved);
            Assert.Equal(PlayerType.old_player, Context.playerType);
            // Two minutes away gives about 120 seconds, with slack for the run.
            Assert.InRange(Context.offlineTime, 119, 125);
            // A save made just before midnight falls on yesterday, so both outcomes are allowed.
            var sameDay = saved.Date == DateTime.Today;
            Assert.Equal(sameDay ? 5 : 0, Context.persistent.GetQuestProgress(QuestData.EQuest.Merge));

            Start(DateTime.Now.AddDays(-1));
            // A save from yesterday starts a new day: Login counts once and Merge resets.
            Assert.Equal(1, Context.persistent.GetQuestProgress(QuestData.EQuest.Login));
            Assert.Equal(0, Context.persistent.GetQuestProgress(QuestData.EQuest.Merge));

            // A clock set back leaves no negative offline time.
            Start(DateTime.Now.AddHours(1));
            Assert.Equal(PlayerType.old_player, Context.playerType);
            Assert.Equal(0, Context.offlineTime);
        }
        finally
        {
            // Puts back the event center held before the first Init and clears offline time for
            // later tests.
            Context.eventCenter = events;
            Context.offlineTime = 0;
        }
    }
}
