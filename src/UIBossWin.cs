/*
 * Boss reward popup that counts down five seconds and then claims automatically, or claims at once
 * during the TapDrone guide step. Claiming adds the coins given to Setup, plays the claim effect,
 * closes the popup and runs the Setup callback.
 */
using System.Numerics;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UIBossWin : UIBase {

	public Text lblCoin;
    public Text lblCounting;
    Action _onClaim;
    BigInteger _coins;
	protected override void Awake()
    {
        base.Awake();
        lblCounting.text = "";
		StartCoroutine(Count());
    }
    protected override void Start()
    {
        base.Start();
        if (GuideMgr.curStep == GuideMgr.GuideStep.TapDrone)
        {
            OnTapClaim();
        }
    }
    IEnumerator Count()
    {
        int i = 5;
        while (i > 0)
        {
            lblCounting.text = Utils.FormatMS(i);
            yield return new WaitForSeconds(1);
            i--;
        }
        OnTapClaim();
    }
    public void Setup(BigInteger coins, Action callback)
    {
        _coins = coins;
        lblCoin.text = "+" + GameData.Format(coins);
        _onClaim = callback;
    }
	public void OnTapClaim()
	{
		GameData.AddCoins(_coins);
		UIHome.inst.PlayClaimCoins();
		OnTapBtnClose();
        // Destroy is deferred to the end of the frame, so the callback still runs after the close.
        _onClaim();
	}
}
