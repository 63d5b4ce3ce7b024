// Stands in for the ad SDK's Java side: the ad manager, a rewarded video ad that plays through when shown, the ad request DTOs and scene constants.
using UnityEngine;

namespace Jvm.com.ss.union.sdk.ad
{
    internal class LGAdManager
    {
        internal interface RewardVideoAdListener { }

        public void loadRewardVideoAd(dto.LGRewardVideoAdDTO request, AndroidJavaProxy listener)
        {
            // No ad is fetched here: an empty code id gives error -2 and any other gives an ad
            // built from the request itself, where the real SDK requests one over the network.
            if (string.IsNullOrEmpty(request.codeID)) J.On(listener, "onError", -2, "no code id");
            else J.On(listener, "onRewardVideoAdLoad", new type.LGRewardVideoAd(request));
        }
    }
}

namespace Jvm.com.ss.union.sdk.ad.callback
{
    internal interface LGAppDownloadCallback { }
}

namespace Jvm.com.ss.union.sdk.ad.type
{
    internal class LGRewardVideoAd
    {
        internal interface InteractionCallback { }

        private readonly dto.LGRewardVideoAdDTO request;
        private AndroidJavaProxy interaction;

        public LGRewardVideoAd(dto.LGRewardVideoAdDTO request) { this.request = request; }

        public void setInteractionCallback(AndroidJavaProxy callback) => interaction = callback;
        public void setDownloadCallback(AndroidJavaProxy callback) { }
        public void setShowDownLoadBar(bool show) { }
        public object getInteractionType() => null;
        public void showRewardVideoAd(android.app.Activity activity) => showRewardVideoAd(activity, null, null);

        // Plays the whole video at once: shown, completed, reward verified with the request's reward, closed.
        public void showRewardVideoAd(android.app.Activity activity, object ritScenes, string scene)
        {
            J.Log("LGRewardVideoAd", "show", request.codeID, "reward", request.rewardAmount, request.rewardName);
            J.On(interaction, "onAdShow");
            J.On(interaction, "onVideoComplete");
            // Verification always passes here, with the request's own amount and name; on a device
            // the reward check can fail.
            J.On(interaction, "onRewardVerify", true, request.rewardAmount, request.rewardName);
            J.On(interaction, "onAdClose");
        }
    }
}

namespace Jvm.com.ss.union.sdk.ad.dto
{
    internal class LGBaseConfigAdDTO
    {
        internal class ExpectedImageSize
        {
            public ExpectedImageSize(int width, int height) { }
        }

        public object context;
        public string codeID;
        public ExpectedImageSize expectedImageSize;
        public bool supDeekLink;
        public int requestAdCount = 1, videoPlayOrientation = 1;
    }

    internal class LGRewardVideoAdDTO : LGBaseConfigAdDTO
    {
        public string userID, rewardName, extra;
        public int rewardAmount;
    }

    internal class LGFullScreenVideoAdDTO : LGBaseConfigAdDTO { }

    internal class LGNativeBannerAdDTO : LGBaseConfigAdDTO { }
}

namespace Jvm.com.fenvadex.sdk.openadsdk
{
    internal static class TTAdConstant
    {
        internal enum RitScenes
        {
            CUSTOMIZE_SCENES, HOME_OPEN_BONUS, HOME_SVIP_BONUS, HOME_GET_PROPS, HOME_TRY_PROPS, HOME_GET_BONUS, HOME_GIFT_BONUS,
            GAME_START_BONUS, GAME_REDUCE_WAITING, GAME_MORE_OPPORTUNITIES, GAME_FINISH_REWARDS, GAME_GIFT_BONUS,
        }
    }
}
