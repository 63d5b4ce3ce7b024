/*
 * Offers offline coin earnings in one of three ways: double after a rewarded ad succeeds, triple
 * for 5 gems, or the base amount when the panel is closed by the button or by auto-close. Each
 * path adds its coins and plays the home screen's claim animation.
 */
using DG.Tweening;
using System.Numerics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIOffline : UIBase
{
    public Text lblCoins;

    BigInteger _coins;

    public void Setup(BigInteger coins)
    {
        _coins = coins;
        lblCoins.text = "+" + GameData.Format(coins);
        SdkFenvaDex.GetInstance().SendADButtonShowEvent("doubleOfflineEarnings");
    }

    public void OnTapAD()
    {
        Context.TryShowRAD("doubleOfflineEarnings").Then(ok =>
        {
            if (ok)
            {
                // Destroy is called directly instead of OnTapBtnClose, because that override would
                // also grant the base coins.
                Destroy(gameObject);

                GameData.AddCoins(_coins * 2);

                UIHome.inst.PlayClaimCoins();
            }
        });
    }

    public void OnTapGem()
    {
        // Coins are granted only when SpendGems reports success.
        if (GameData.SpendGems(5, "offlineRewardX3"))
        {
            Destroy(gameObject);

            GameData.AddCoins(_coins * 3);

            UIHome.inst.PlayClaimCoins();
        }
    }

    public override void OnTapBtnClose()
    {
        base.OnTapBtnClose();

        GameData.AddCoins(_coins);

        UIHome.inst.PlayClaimCoins();
    }

    public override void OnTapAutoClose(BaseEventData ed = null)
    {
        base.OnTapAutoClose(ed);

        GameData.AddCoins(_coins);

        UIHome.inst.PlayClaimCoins();
    }
}
