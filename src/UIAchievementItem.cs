/*
 * Shows one achievement tier: gem reward, localized description, progress bar and claimable
 * effects. Claiming grants the gems, records the next claimed tier and rebuilds the quest
 * achievement list. UpdateView must run before OnClaim, since it sets the gem amount that OnClaim
 * pays out.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Linq;
using System;

public class UIAchievementItem : MonoBehaviour
{
    public Text lblDesc;
    public Text lblReward;
    public Image imgBtn;
    public GameObject aniClaimable;
    public GameObject particlesClaimable;
    public Scrollbar progressBar;
    public Text lblProgress;
    [NonSerialized]
    public QuestData.AchievementItemData data;
    int _gems;

    void Start()
    {

    }

    public void UpdateView()
    {
        var info = DB_achievementAwards.getRow(data.id + "").data;
        int level = (int)info[1];
        var target = QuestData.achievementTargets[data.claimed];
        // In the award row, column 1 is the level and each tier's gem reward starts at column 2,
        // indexed by how many tiers are already claimed.
        _gems = (int)info[data.claimed + 2];

        lblReward.text = "x " + _gems;
        var desc = Context.GetText("achieveItem-description");
        desc = desc.Replace("$number", target.ToString());
        desc = desc.Replace("$level", level.ToString());
        lblDesc.text = desc;

        // Progress is clamped to the target so the bar and label stop at full once the target is
        // exceeded.
        progressBar.size = Mathf.Min(data.progress, target) / target;
        lblProgress.text = Mathf.Min(data.progress, target) + "/" + target;

        var enough = (data.progress >= target);
        imgBtn.gameObject.SetActive(enough);
        aniClaimable.gameObject.SetActive(enough);
        particlesClaimable.gameObject.SetActive(enough);

    }
    public void OnClaim()
    {
        AudioPlayer.Click();
        UIHome.inst.ShowGemsToClaim(_gems, "achievementReward");
        // Storing claimed + 1 makes the next UpdateView read the next tier's target and reward.
        Context.persistent.MarkAchievementClaimed(data.id, data.claimed + 1);
        Context.eventCenter.updateRedDotEvent.Invoke();
        UIHome.inst.GetUI<UIQuest>().ResetAchievements();
    }
}
