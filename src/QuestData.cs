/*
 * Decides which quests and achievements are open or ready to claim from persistent progress and
 * the achievement-awards table. Achievements are read from row 1 upwards, keeping at most five
 * that still have unclaimed tiers; a tier is claimable once the recorded hero count reaches the
 * achievementTargets threshold at the next unclaimed index. Quest checks compare persistent
 * progress with the fixed targets in QuestTarget.
 */
using System.Collections.Generic;
using RSG;
using UnityEngine;

public static class QuestData
{
    public enum EQuest
    {
        Login,
        Merge,
        Win,
        AD
    }
    
    // 任务值
    public static Dictionary<EQuest, int> QuestTarget = new Dictionary<EQuest, int>
    {
        {EQuest.Login, 1},
        {EQuest.Merge, 20},
        {EQuest.Win, 10},  
        {EQuest.AD, 3},  
    };
    
    // 成就阈值
    public static int[] achievementTargets = new int[] {5, 20, 50, 100, 200};
    

    /// <summary>
    /// Takes the highest data index above 1 holding a non-zero value and subtracts 1; data of
    /// length 7 whose last non-zero is at index 4 gives 3 tiers. Indices 0 and 1 are never scanned,
    /// so a row with nothing non-zero past them gives 0.
    /// </summary>
    public static int GetAchievementSubCount(int id)
    {
        int n = 0;

        var entry = DB_achievementAwards.getRow($"{id}");
        for (int i = entry.data.Length - 1; i > 1; i--)
        {
            if ((int) entry.data[i] != 0)
            {
                n = i - 1;
                break;
            }
        }

        return n;
    }

    public struct AchievementItemData
    {
        public int id; // 成就项id
        public float progress; // 进度
        public int claimed; // 子成就当前索引
    }

    /// <summary>
    /// Reads rows 1 to 98 until one is missing, skips achievements whose claimed index has reached
    /// their tier count, and stops after five entries.
    /// </summary>
    public static List<AchievementItemData> CreateAchievementData()
    {
        List<AchievementItemData> list = new List<AchievementItemData>();
        int k = 0;
        for (int n = 1; n < 99; n++)
        {
            var entry = DB_achievementAwards.getRow($"{n}");
            if (entry == null)
            {
                break;
            }

            int subCount = GetAchievementSubCount(n);
            int progress = Context.persistent.GetHeroesGotHistory(entry.Level);
            int claimed = Context.persistent.GetAchievementClaimed(n);
            if (claimed < subCount)
            {
                list.Add(new AchievementItemData
                {
                    id = n,
                    progress = progress,
                    claimed = claimed
                });
                k++;
            }

            if (k >= 5)
            {
                break;
            }
        }

        return list;
    }

    public static bool HasAchievementsClaimable()
    {
        return CreateAchievementData().Some((value, i, arr) =>
        {
            var subCount = GetAchievementSubCount(value.id);
            // claimed is the index of the next tier, so its threshold is
            // achievementTargets[claimed]; claimed 1 needs progress of at least 20.
            return value.claimed < subCount && value.progress >= achievementTargets[value.claimed];
        });
    }

    public static bool HasQuestAvailable()
    {
        var quests = new[]
        {
            EQuest.Login,
            EQuest.Merge,
            EQuest.Win,
            EQuest.AD,
        };

        CreateAchievementData();

        // A quest counts as available when its stored progress is not negative.
        return quests.Some((value, i, arr) => { return Context.persistent.GetQuestProgress(value) >= 0; });
    }

    public static bool HasQuestClaimable()
    {
        var quests = new[]
        {
            EQuest.Login,
            EQuest.Merge,
            EQuest.Win,
            EQuest.AD,
        };

        return quests.Some((value, i, arr) =>
        {
            return Context.persistent.GetQuestProgress(value) >= QuestTarget[value];
        });
    }

    public static bool HasQuestOrAchievementClaimable()
    {
        return HasQuestClaimable() || HasAchievementsClaimable();
    }
}
