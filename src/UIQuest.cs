/*
 * Builds the quest panel. It shows four daily quest rows when any quest is available. It also
 * shows achievement rows built from fresh achievement data. UpdateQuestVisibility shows or hides
 * the quest title and container, and quest rows call it again after each claim.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UIQuest : UIBase
{
    public GameObject titleQuest;
    public GameObject titleAchievement;
    public Transform containerQuest;
    public Transform containerAchievement;
    public GameObject pbQuestItem;
    public GameObject pbAchievementItem;

    protected override void Start()
    {
        base.Start();

        // Quest rows are created only here in Start, and only if quests are visible at that
        // moment.
        if (UpdateQuestVisibility())
        {
            new[] { QuestData.EQuest.Login, QuestData.EQuest.Merge, QuestData.EQuest.Win, QuestData.EQuest.AD }.Foreach((type, i, arr) =>
            {
                var t = Instantiate(pbQuestItem).GetRectTransform();
                t.SetParent(containerQuest);
                t.SetScale(1);
                t.ResetPosition();
                t.GetComponent<UIQuestItem>().type = type;
                t.GetComponent<UIQuestItem>().UpdateView();
            });
        }

        ResetAchievements();
    }

    public void ResetAchievements()
    {
        var list = QuestData.CreateAchievementData();
        // Old rows are cleared first, so calling this again replaces the list instead of
        // duplicating it.
        containerAchievement.RemoveAllChildren();
        list.ForEach(value =>
        {
            var t = Instantiate(pbAchievementItem).GetRectTransform();
            t.SetParent(containerAchievement);
            t.SetScale(1);
            t.ResetPosition();
            t.GetComponent<UIAchievementItem>().data = value;
            t.GetComponent<UIAchievementItem>().UpdateView();
        });
    }

    public bool UpdateQuestVisibility()
    {
        var v = QuestData.HasQuestAvailable();
        titleQuest.SetActive(v);
        containerQuest.gameObject.SetActive(v);
        return v;
    }

    private void Update()
    {

    }
}
