/*
 * Displays and claims one daily quest. Awake fixes a coin reward base from a hero price.
 * UpdateView sets the icon, text and reward for the type, then UpdateProgress fills the bar or
 * removes the row. OnTapClaim shows the reward, marks the quest completed, removes the row, and
 * refreshes the panel's quest visibility and the red-dot state.
 */
using DragonBones;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIQuestItem : MonoBehaviour
{
    public Sprite sprLogin;
    public Sprite sprMerge;
    public Sprite sprWin;
    public Sprite sprAD;
    public Sprite sprGemsBtn;
    public Sprite sprGemsReward;

    public Image imgIcon;
    public Text lblDesc;
    public Text lblReward;
    public Image imgReward;
    public Image imgBtn;
    public GameObject aniClaimable;
    public GameObject particlesClaimable;
    public Scrollbar progressBar;
    public Text lblProgress;


    /// <summary>
    /// UIQuest sets this in code before calling UpdateView.
    /// </summary>
    [System.NonSerialized]
    public QuestData.EQuest type;

    System.Numerics.BigInteger baseCoins;

    private void Awake()
    {
        // Uses the price of a hero three levels below the highest owned level, but never below
        // level 1. For example, max level 2 uses level 1 and max level 10 uses level 7.
        baseCoins = GameData.GetHeroPrice(Mathf.Max(1, GameData.myMaxHeroLv - 3));
    }

    public void UpdateView()
    {
        switch (type)
        {
            case QuestData.EQuest.Login:
                imgIcon.sprite = sprLogin;
                lblDesc.text = Context.GetText("mission-login-game");
                // Coin quests display half of baseCoins, which is the same amount OnTapClaim
                // grants.
                lblReward.text = "x " + GameData.Format(baseCoins / 2);
                break;
            case QuestData.EQuest.Merge:
                imgIcon.sprite = sprMerge;
                lblDesc.text = Context.GetText("mission-merge20-flowers");
                lblReward.text = "x " + GameData.Format(baseCoins / 2);
                break;
            case QuestData.EQuest.Win:
                imgIcon.sprite = sprWin;
                lblDesc.text = Context.GetText("mission-win10-times");
                lblReward.text = "x " + GameData.Format(baseCoins / 2);
                break;
            case QuestData.EQuest.AD:
                imgIcon.sprite = sprAD;
                lblDesc.text = Context.GetText("mission-watch3-videos");
                lblReward.text = "x 5";
                imgBtn.sprite = sprGemsBtn;
                imgReward.sprite = sprGemsReward;
                imgReward.SetNativeSize();
                break;
            default:
                break;
        }
        imgIcon.SetNativeSize();

        UpdateProgress();
    }

    void UpdateProgress()
    {
        var progress = Context.persistent.GetQuestProgress(type);
        // A negative stored progress removes the row, and this happens before any target is read.
        if(progress < 0)
        {
            Destroy(gameObject);
            return;
        }

        var target = QuestData.QuestTarget[type];
        // The label caps progress at the target, so 25 of 20 shows "20/20", while the bar receives
        // the uncapped ratio.
        progressBar.size = (float)progress / target;
        lblProgress.text = Mathf.Min(progress, target) + "/" + target;

        // The claim button, its animation and its particles appear only once progress reaches the
        // target.
        imgBtn.gameObject.SetActive(progress >= target);
        aniClaimable.gameObject.SetActive(progress >= target);
        particlesClaimable.gameObject.SetActive(progress >= target);
    }

    public void OnTapClaim()
    {
        AudioPlayer.Click();
        switch (type)
        {
            case QuestData.EQuest.Login:
            case QuestData.EQuest.Merge:
            case QuestData.EQuest.Win:
                UIHome.inst.ShowCoinsToClaim(baseCoins / 2, "dailyTask");
                break;
            case QuestData.EQuest.AD:
                UIHome.inst.ShowGemsToClaim(5, "dailyTask");
                break;
        }
        // The quest is marked completed before the panel's quest visibility is recomputed.
        Context.persistent.MarkQuestCompleted(type);
        Destroy(gameObject);
        UIHome.inst.GetUI<UIQuest>().UpdateQuestVisibility();
        Context.eventCenter.updateRedDotEvent.Invoke();
    }
}
