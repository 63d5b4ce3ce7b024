/*
 * Wraps the Java ad manager. LoadRewardVideoAd asks the Java side for a rewarded video with the
 * DTO's request object and a listener proxy; the proxy posts the result to the game's thread,
 * handing the loaded ad to the callback as an LGRewardVideoAd, or the error code and message.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGAdManager
    {
        private readonly AndroidJavaObject javaObject;

        internal LGAdManager(AndroidJavaObject javaObject)
        {
            this.javaObject = javaObject;
        }

        public void LoadRewardVideoAd(LGRewardVideoAdDTO rewardVideoAdDTO, ILGRewardVideoAdCallback callback)
        {
            javaObject.Call("loadRewardVideoAd", rewardVideoAdDTO.JavaObject, new RewardVideoAdListener(callback));
        }

        /// <summary>
        /// Method names match the Java listener interface named in the base call.
        /// </summary>
        private sealed class RewardVideoAdListener : AndroidJavaProxy
        {
            private readonly ILGRewardVideoAdCallback callback;

            public RewardVideoAdListener(ILGRewardVideoAdCallback callback) :
                base("com.ss.union.sdk.ad.LGAdManager$RewardVideoAdListener")
            {
                this.callback = callback;
            }

            public void onError(int code, string message)
            {
                UnityDispatcher.PostTask(() => callback.OnError(code, message));
            }

            public void onRewardVideoAdLoad(AndroidJavaObject rewardVideoAdObj)
            {
                UnityDispatcher.PostTask(() => callback.OnRewardVideoAdLoad(new LGRewardVideoAd(rewardVideoAdObj)));
            }
        }
    }
}
