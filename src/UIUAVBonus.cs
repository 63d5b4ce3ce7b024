/*
 * Offers the drone airdrop reward of four pots for a rewarded ad or 3 gems, sliding the drone in
 * from above and revealing the close button after a delay. During the drone guide step the ad
 * button grants the reward directly and marks the drone unlocked.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIUAVBonus : UIBase {

    public GameObject uav;
    public GameObject flowerPot;
    public Button adBtn;
    public Button tapToCloseBtn;

    protected override void Awake()
    {
        base.Awake();
        // Parks the drone at y 800 so Start can slide it down to y 53 over 0.3 s.
        uav.GetRectTransform().SetPositionY(800);

        var closeCom = tapToCloseBtn.GetComponent<CanvasGroup>();
        closeCom.alpha = 0;
        tapToCloseBtn.enabled = false;
        // Keeps the close button invisible and inert for one second; the callback checks that the
        // panel still exists before fading it in.
        UtilComponent.SetTimeout(1, () => {
            if (this != null && this.gameObject != null) {
                btnFadeIn(closeCom);
                tapToCloseBtn.enabled = true;
            }
        });
    }

    void btnFadeIn(CanvasGroup group) {
        DOTween.Sequence().AppendCallback(() => {
            DOTween.To(() => {
                return 0f;
            }, v => {
                group.alpha = v;
            }, 1, .5f);
        });
    }

    // Use this for initialization
    protected override void Start () {
        base.Start();
        SdkFenvaDex.GetInstance().SendADButtonShowEvent("getAirdrop");
        var rt = uav.GetRectTransform();
        DOTween.Sequence().AppendCallback(()=>{
            DOTween.To(()=>{
                return 800f;
            }, v=>{
                rt.SetPositionY(v);
            }, 53, .3f);
        });

		// In the guide step the player cannot close the panel, and the ad icon is hidden since no
		// ad is shown.
		if (GuideMgr.isActivating && GuideMgr.curStep == GuideMgr.GuideStep.GetDroneReward) {
			tapToCloseBtn.gameObject.SetActive (false);
			adBtn.transform.Find("adIcon").gameObject.SetActive (false);
			adBtn.transform.GetComponentInChildren<Text> ().rectTransform.SetPositionX(10);
		}

    }

	public void onTapAds()
    {
        AudioPlayer.Click();
		// The guide path skips the ad, grants four pots and advances the guide; the panel is
		// destroyed before the rest of this block runs.
		if (GuideMgr.isActivating && GuideMgr.curStep == GuideMgr.GuideStep.GetDroneReward){
			print ("First drone guide");
			GameData.tryDropPot2(4);
			UIHome.inst.droneContainer.GetComponentInChildren<Drone> ().onBuy();
			Destroy (this.gameObject);
			if (GuideMgr.isActivating && GuideMgr.curStep == GuideMgr.GuideStep.GetDroneReward){
				GuideMgr.checkStep();
			}
			Context.persistent.droneUnlocked = 1;
			return;
		}
        // The reward and panel teardown happen only once the ad reports success.
        Context.TryShowRAD("getAirdrop").Then((ok) =>
        {
            if (ok)
            {
                GameData.tryDropPot2(4);
                UIHome.inst.droneContainer.GetComponentInChildren<Drone>().onBuy();
                Destroy(this.gameObject);
            }
        });
    }

    public void onTapGem()
    {
        AudioPlayer.Click();
        if (GameData.SpendGems(3, "aircraftBuy"))
        {
            GameData.tryDropPot2(4);
            UIHome.inst.droneContainer.GetComponentInChildren<Drone>().onBuy();
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Tells the drone it was dismissed before the base close runs.
    /// </summary>
    public override void OnTapBtnClose()
    {
        print("OnTapBtnClose");
        UIHome.inst.droneContainer.GetComponentInChildren<Drone>().onClose();
        base.OnTapBtnClose();
    }
}
