/*
 * The callback interfaces the game implements, with the methods the SDK's proxies call.
 */
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// Used by LGAdManager.LoadRewardVideoAd, whose listener posts both methods through
    /// UnityDispatcher, so they run on the game's main thread in a later frame.
    /// </summary>
    public interface ILGRewardVideoAdCallback
    {
        void OnError(int code, string message);

        /// <summary>
        /// ad is the loaded LGRewardVideoAd.
        /// </summary>
        void OnRewardVideoAdLoad(object ad);
    }

    /// <summary>
    /// OnRewardVerify reports whether the reward passed verification, along with its amount and
    /// name.
    /// </summary>
    public interface ILGRewardAdInteractionCallback
    {
        void OnAdShow();
        void OnAdVideoBarClick();
        void OnAdClose();
        void OnVideoComplete();
        void OnVideoError();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
        void OnSkippedVideo();
    }

    /// <summary>
    /// The reward-ad interaction methods without OnVideoError and OnRewardVerify.
    /// </summary>
    public interface ILGFullScreenVideoAdInteractionCallback
    {
        void OnAdShow();
        void OnAdVideoBarClick();
        void OnAdClose();
        void OnVideoComplete();
        void OnSkippedVideo();
    }

    public interface ILGExpressAdInteractionListener
    {
    }

    /// <summary>
    /// Each progress method carries total and current bytes with the file and app names;
    /// OnDownloadFinished carries only the total, and OnInstalled no sizes.
    /// </summary>
    public interface ILGAppDownloadCallback
    {
        void OnIdle();
        void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFinished(long totalBytes, string fileName, string appName);
        void OnInstalled(string fileName, string appName);
    }

    public interface ILGLogDataChangeCallback
    {
        void OnIdLoaded(string did, string iid, string ssid);
        /// <summary>
        /// Old and new values come in pairs, one pair per id, in the order OnIdLoaded uses.
        /// </summary>
        void OnIdChanged(string oldDid, string newDid, string oldIid, string newIid, string oldSsid, string newSsid);
        void onConfigChanged(string jsonStr);
        void onAbConfigChanged(string jsonStr, string s);
    }

    public interface ILGAppParam
    {
        IDictionary<string, string> GetAppSSIDs();
        IDictionary<string, string> GetExtraParams();
    }

    public interface ILGDouYinShareCallback
    {
        /// <summary>
        /// Failure comes as a result object here, while ILGQuickDouyinShareCallback reports it as
        /// an error number and message; both can report saved album file paths.
        /// </summary>
        void OnFail(LGDouYinShareResult result);
        void OnSuc(LGDouYinShareResult result);
        void OnSaveAlbum(List<string> filePathList);
    }

    public interface ILGQuickDouyinShareCallback
    {
        void OnError(int errno, string errMsg);
        void OnSuc(LGDouYinShareResult result);
        void OnSaveAlbum(List<string> filePathList);
    }

    public interface ILGDouyinShareVideoPreviewCallback
    {
    }

    public interface ILGHighQualityDouyinShareCallback
    {
        /// <summary>
        /// This share reports errors as a code and message and reports its start, with no success
        /// result.
        /// </summary>
        void OnError(int code, string msg);
        void OnStartShare();
    }

    public interface ILGScreenRecordCallback
    {
        void OnFail(LGScreenRecordResult result);
        void OnSuc(LGScreenRecordResult result);
    }

    public interface ILGAIVideoEditorShareCallback
    {
        void OnFail(LGAIVideoEditorShareResult result);
        void OnSuc(LGAIVideoEditorShareResult result);
        void OnEditingProgress(int progress);
    }

    public interface ILGLoginCallback
    {
        /// <summary>
        /// These are the same two methods as in the switch-account and bind callbacks, so a single
        /// class can implement all three.
        /// </summary>
        void OnSuc(LGUser user);
        void OnFail(LGSDKBaseResult result);
    }

    public interface ILGSwitchAccountCallback
    {
        void OnSuc(LGUser user);
        void OnFail(LGSDKBaseResult result);
    }

    public interface ILGAccountBindCallback
    {
        void OnSuc(LGUser user);
        void OnFail(LGSDKBaseResult result);
    }
}
