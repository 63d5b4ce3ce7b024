/*
 * Popup that offers a timed angry boost for watching an ad or spending 3 gems; each route adds 30
 * through GameData.addAngryTime. Every frame it shows the remaining time and sets the bar width to
 * BarLength times the remaining time over Constant.maxAngryTime.
 */
using UnityEngine;

public class UIAngry : UIBase {

    private static float BarLength = 580;
    public GameObject progressBar;
    public UnityEngine.UI.Text angryTime;

    protected override void Awake()
    {
        base.Awake();
        
    }

    protected override void Start()
    {
        base.Start();
        SdkFenvaDex.GetInstance().SendADButtonShowEvent("getAngry");
    }

    // Update is called once per frame
    void Update () {
        float remainTime = GameData.getAngryTime();
        if (remainTime > 0)
        {
            // Dividing by 1000 and rounding up turns, for example, 1500 into 2 before formatting,
            // so a partial second still shows.
            angryTime.text = Utils.FormatMS((int)System.Math.Ceiling(remainTime/1000));
            UnityExtensions.GetRectTransform(progressBar).sizeDelta = new Vector2(BarLength * (remainTime/Constant.maxAngryTime),45);
        }
        else
        {
            angryTime.text = "00:00";
        }
    }
    public void onTapAds()
    {
        AudioPlayer.Click();
        
        Context.TryShowRAD("getAngry").Then(delegate (bool ok) {

            if (ok)
            {
                setUpAngry("ad");
                // The popup closes only after the ad reports success; the gem path leaves it open.
                Object.Destroy(gameObject);
            }

        });
        
            

    }
    public void onTapGem()
    {
        AudioPlayer.Click();
        if (GameData.SpendGems(3, "angry"))
        {
            setUpAngry("gem");
        }
    }

    private void setUpAngry(string from)
    {
        GameData.addAngryTime(from, 30);
    }
    public override void OnTapBtnClose()
    {
        base.OnTapBtnClose();
    }
}
