/*
 * Wraps the LightGame SDK's rewarded video ad behind one shared instance. Init configures the SDK,
 * then InitAd gets the ad manager and, after a short coroutine delay, loadRad requests one ad with
 * this object as the load callback. OnRewardVideoAdLoad stores the ad and registers this object
 * for interaction and download events. ShowRad plays the stored ad, drops the reference and
 * returns a promise whose resolver waits in adPromise until OnAdClosed reports the result. A
 * finished video starts loading the next ad.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using System;
using FenvaDex.Union;
using RSG;

public class SdkFenvaDexNew : ILGRewardVideoAdCallback
, ILGRewardAdInteractionCallback
, ILGAppDownloadCallback
{
	private static SdkFenvaDexNew instance;
	/// <summary>
	/// Resolver of the promise from the latest ShowRad; OnAdClosed calls it once and then clears
	/// it.
	/// </summary>
	private Action<bool> adPromise;

	private LightGameSDK sdk;
	private LGAdManager adManager;
	private LGRewardVideoAd rewardAdAndroid;
	private LGExpressRewardAd rewardAdIos;
	/// <summary>
	/// True from a load request until its OnError or OnRewardVideoAdLoad reply; it blocks
	/// overlapping requests.
	/// </summary>
	private bool isLoadingRad;
	private LightGameSDK LGSDK;
	/// <summary>
	/// Creates an SDK object on first read; InitAd reads it to get the ad manager.
	/// </summary>
	public LightGameSDK LightGameSDK {
		get {
			if (LGSDK == null) {
				LGSDK = new LightGameSDK ();
			}
			return LGSDK;
		}
		set {
			LGSDK = value;
		}
	}

	private SdkFenvaDexNew ()
	{
	}

	/// <summary>
	/// Creates the instance on first call; the private constructor makes every caller share this ad
	/// state.
	/// </summary>
	public static SdkFenvaDexNew GetInstance ()
	{
		if (instance == null) {
			instance = new SdkFenvaDexNew ();
		}

		return instance;
	}

	public void Init ()
	{
		Utils.Log ("init start...");
		string appID = "ZYgfTCkIKGXrMAdnS0EmnEQdVm9RAb4fUTAyKF35OQlUfVEthHcqUXVGNf02Qy8ZSSGGQAZrWFghnEooZXRXLZpEBUZgPFT7GV0XIBwjnVBNHCVXfuZ3QBVrAR2tHBBZeBNywxlAAjYH";
		string channel = "channel_light_game";
		bool debug = true; 

		// The static SDK setup must run before InitAd asks for the ad manager.
		FenvaDex.Union.LightGameSDK.Init(new FenvaDex.Union.LightGameConfig.Builder()
				.AppID(appID)
				.AppName("我要回农村androids")
		        .Channel(channel)
				.Debug(debug)
				.LoginMode(LightGameConfig.LoginMode.NORMAL)
				.Build());
		FenvaDex.Union.LightGameSDK.RequestPermissionIfNecessary();
		Utils.Log ("init end");

		InitAd ();
	}

	void InitAd ()
	{

		adManager = LightGameSDK.GetADManager ();
		if (adManager != null) {

			// Runs on UIHome.inst, so that object must exist before Init; with a null manager no
			// ad is requested here.
			UIHome.inst.StartCoroutine (waitAfterInit ());

		}
	}

	System.Collections.IEnumerator waitAfterInit ()
	{
		yield return new WaitForSeconds (0.2f);

		loadRad ();
	}

	void loadRad ()
	{
		Utils.Log ((new StackTrace ().GetFrame (0) ).ToString ());

		// Returns while an ad is stored or a request is pending, so at most one ad is held.
		if (rewardAdAndroid != null || rewardAdIos != null) {
			Utils.Log ("ad loaded alreay");
			return;
		}

		if (isLoadingRad) {
			Utils.Log ("ad is loading alreay");
			return;
		}

		isLoadingRad = true;
		LGRewardVideoAdDTO rewardVideoAdVo = new LGRewardVideoAdDTO ();
		rewardVideoAdVo.SetUserID ("user123");
		rewardVideoAdVo.SetRewardName ("金币");
		rewardVideoAdVo.SetRewardAmount (5);
		rewardVideoAdVo.SetExpectedImageSize (new LGBaseConfigAdDTO.ExpectedImageSize (1080, 1920));
		rewardVideoAdVo.SetVideoPlayOrientation (LGBaseConfigAdDTO.ORIENTATION_VERTICAL);
		rewardVideoAdVo.SetCodeID ("941420656");
		// The result arrives through OnError or OnRewardVideoAdLoad on this object.
		adManager.LoadRewardVideoAd (rewardVideoAdVo, this);
	}

	public bool hasRad ()
	{
		return rewardAdAndroid != null || rewardAdIos != null;
	}

	public IPromise<bool> ShowRad (string pos)
	{
		Utils.Log ("showRad", pos);

		// With no stored ad, starts a load for later and returns a promise already resolved with
		// false.
		if (!hasRad ()) {
			Utils.Log ("ad not ready");
			loadRad ();
			return new Promise<bool> ((resolve, reject) => {
				resolve (false);
			});
		}

		rewardAdAndroid.ShowRewardVideoAd ();
		// Clearing the reference makes hasRad false during playback and lets the next loadRad
		// request a new ad.
		rewardAdAndroid = null;

		return new Promise<bool> ((resolve, reject) => {
			adPromise = resolve;
		});
	}

	public void OnAdClosed (bool success)
	{
		Utils.Log ((new StackTrace ().GetFrame (0) ).ToString ());

		// The null check ignores any further result for a show that was already resolved.
		if (adPromise != null) {
			adPromise (success);
			adPromise = null;
		}
	}

	void InitAnalysis ()
	{
	}



	#region ILGRewardVideoAdCallback

	public void OnError (int code, string message)
	{
		Utils.Log ("rad load fail: ", code, message);
		// Clearing the flag lets a later loadRad try again.
		isLoadingRad = false;
	}

	public void OnRewardVideoAdLoad (object ad)
	{
		Utils.Log ("Rad loaded");

		// A load result of any other type throws InvalidCastException here.
		rewardAdAndroid = ((LGRewardVideoAd)ad);
		rewardAdAndroid.SetInteractionCallback (this);
		rewardAdAndroid.SetDownloadCallback (this);

		isLoadingRad = false;
	}

	#endregion

	#region ILGRewardAdInteractionCallback
	public void OnAdShow ()
	{
		Utils.Log ("rewardVideoAd show");
	}

	public void OnAdVideoBarClick ()
	{
		Utils.Log ("rewardVideoAd bar click");
	}

	public void OnAdClose ()
	{
		Utils.Log ("rewardVideoAd close");
		// A close with no reward verified before it resolves the pending promise with false.
		OnAdClosed (false);
	}

	public void OnVideoComplete ()
	{
		Utils.Log ("rewardVideoAd complete");
		// Requests the next ad as soon as this one finishes, unless a request is already pending.
		loadRad ();
	}

	public void OnVideoError ()
	{
		Utils.Log ("rewardVideoAd error");
		// Resolves the pending promise with false.
		OnAdClosed (false);
	}

	public void OnRewardVerify (bool rewardVerify, int rewardAmount, string rewardName)
	{
		Utils.Log ("OnRewardVerify");

		// The verify callback resolves the pending promise with its verify flag.
		OnAdClosed (rewardVerify);
	}

	public void OnViewRenderSucc ()
	{

	}

	public void OnViewRenderFail (int code, string message)
	{

	}

	public void OnRewardVerifyFail ()
	{

	}

	public void OnSkippedVideo ()
	{

	}
	#endregion

	#region ILGAppDownloadCallback


	/// <summary>
	/// Download events are only logged and never touch the ad state.
	/// </summary>
	public void OnIdle ()
	{
		Utils.Log ("OnIdle");
	}

	public void OnDownloadActive (long totalBytes, long currBytes, string fileName, string appName)
	{
		Utils.Log ("下载中，点击下载区域暂停");
	}

	public void OnDownloadPaused (long totalBytes, long currBytes, string fileName, string appName)
	{
		Utils.Log ("下载暂停，点击下载区域继续");
	}

	public void OnDownloadFailed (long totalBytes, long currBytes, string fileName, string appName)
	{
		Utils.Log ("下载失败，点击下载区域重新下载");
	}

	public void OnDownloadFinished (long totalBytes, string fileName, string appName)
	{
		Utils.Log ("下载完成，点击下载区域重新下载");
	}

	public void OnInstalled (string fileName, string appName)
	{
		Utils.Log ("安装完成，点击下载区域打开");
	}

	#endregion
}
