/*
 * Wraps an Android Java reward video ad object so Unity code can show it, attach listeners and
 * query it. Both show methods fetch the current activity and run the Java show call through the
 * activity's runOnUiThread. The nested proxy turns the Java interaction callbacks into calls on a
 * managed interface, each handed to UnityDispatcher.PostTask. Dispose releases the wrapped Java
 * reference.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGRewardVideoAd : System.IDisposable
    {
        /// <summary>
        /// The Java-side ad this instance wraps and disposes; it may be null, in which case both
        /// show methods return without doing anything.
        /// </summary>
        private readonly AndroidJavaObject rewardVideoAdObj;

        internal LGRewardVideoAd(AndroidJavaObject rewardVideoAdObj)
        {
            this.rewardVideoAdObj = rewardVideoAdObj;
        }

        public void ShowRewardVideoAd()
        {
            if (rewardVideoAdObj == null)
            {
                return;
            }
            // The activity is fetched on the calling thread and captured by the runnable, which
            // receives it as the showRewardVideoAd argument.
            AndroidJavaObject activity = LightGameSDK.GetActivity();
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                rewardVideoAdObj.Call("showRewardVideoAd", activity);
            });
            // The runnable runs later on the Android UI thread, so this method returns before the
            // ad is shown.
            activity.Call("runOnUiThread", runnable);
        }

        public void ShowRewardAdWithScene(LGBURitSceneType type, string scene)
        {
            if (rewardVideoAdObj == null)
            {
                return;
            }
            AndroidJavaObject activity = LightGameSDK.GetActivity();
            // Each scene enum value is matched to a static field of this Java constants class, and
            // that field's object is passed to the Java show call.
            AndroidJavaClass ritSceneType = new AndroidJavaClass("com.fenvadex.sdk.openadsdk.TTAdConstant$RitScenes");
            // A value with no matching arm, such as an int cast to the enum, throws
            // NotSupportedException before anything is posted, so no ad is shown.
            AndroidJavaObject ritScenes = type switch
            {
                LGBURitSceneType.BURitSceneType_custom => ritSceneType.GetStatic<AndroidJavaObject>("CUSTOMIZE_SCENES"),
                LGBURitSceneType.BURitSceneType_home_open_bonus => ritSceneType.GetStatic<AndroidJavaObject>("HOME_OPEN_BONUS"),
                LGBURitSceneType.BURitSceneType_home_svip_bonus => ritSceneType.GetStatic<AndroidJavaObject>("HOME_SVIP_BONUS"),
                LGBURitSceneType.BURitSceneType_home_get_props => ritSceneType.GetStatic<AndroidJavaObject>("HOME_GET_PROPS"),
                LGBURitSceneType.BURitSceneType_home_try_props => ritSceneType.GetStatic<AndroidJavaObject>("HOME_TRY_PROPS"),
                LGBURitSceneType.BURitSceneType_home_get_bonus => ritSceneType.GetStatic<AndroidJavaObject>("HOME_GET_BONUS"),
                LGBURitSceneType.BURitSceneType_home_gift_bonus => ritSceneType.GetStatic<AndroidJavaObject>("HOME_GIFT_BONUS"),
                LGBURitSceneType.BURitSceneType_game_start_bonus => ritSceneType.GetStatic<AndroidJavaObject>("GAME_START_BONUS"),
                LGBURitSceneType.BURitSceneType_game_reduce_waiting => ritSceneType.GetStatic<AndroidJavaObject>("GAME_REDUCE_WAITING"),
                LGBURitSceneType.BURitSceneType_game_more_opportunities => ritSceneType.GetStatic<AndroidJavaObject>("GAME_MORE_OPPORTUNITIES"),
                LGBURitSceneType.BURitSceneType_game_finish_rewards => ritSceneType.GetStatic<AndroidJavaObject>("GAME_FINISH_REWARDS"),
                LGBURitSceneType.BURitSceneType_game_gift_bonus => ritSceneType.GetStatic<AndroidJavaObject>("GAME_GIFT_BONUS"),
                _ => throw new System.NotSupportedException($"Unknown {nameof(LGBURitSceneType)}: {type}"),
            };
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                // Passes the activity, the resolved scene constant and the caller's scene string
                // to the three-argument Java overload.
                rewardVideoAdObj.Call("showRewardVideoAd", activity, ritScenes, scene);
            });
            activity.Call("runOnUiThread", runnable);
        }

        public void SetInteractionCallback(ILGRewardAdInteractionCallback interactionCallback)
        {
            // The Java side calls the proxy, and the proxy forwards each event to the managed
            // callback.
            var interactionCallbackProxy = new LGRewardAdInteractionCallback(interactionCallback);
            rewardVideoAdObj.Call("setInteractionCallback", interactionCallbackProxy);
        }

        public void SetDownloadCallback(ILGAppDownloadCallback downloadCallback)
        {
            var downloadCallbackProxy = new LGAppDownloadCallback(downloadCallback);
            rewardVideoAdObj.Call("setDownloadCallback", downloadCallbackProxy);
        }

        public LGAdInteractionType GetInteractionType()
        {
            // When the Java call returns null, this method returns UNKNOWN rather than reading an
            // index.
            var interactionTypeObj = rewardVideoAdObj.Call<AndroidJavaObject>("getInteractionType");
            if (interactionTypeObj != null)
            {
                // The Java object's integer index is mapped to the managed enum by
                // Obj2InteractionType.
                var interactionTypeIndex = interactionTypeObj.Call<int>("getIndex");
                return Obj2InteractionType(interactionTypeIndex);
            }
            return LGAdInteractionType.UNKNOWN;
        }

        public void SetShowDownLoadBar(bool show)
        {
            rewardVideoAdObj.Call("setShowDownLoadBar", show);
        }

        private LGAdInteractionType Obj2InteractionType(int index)
        {
            // For example, index 4 gives DOWNLOAD, while 0, 1, 6 or any other unlisted index gives
            // UNKNOWN.
            return index switch
            {
                2 => LGAdInteractionType.BROWSER,
                3 => LGAdInteractionType.LANDING_PAGE,
                4 => LGAdInteractionType.DOWNLOAD,
                5 => LGAdInteractionType.DIAL,
                _ => LGAdInteractionType.UNKNOWN,
            };
        }

        /// <summary>
        /// Disposes the wrapped AndroidJavaObject, releasing its native reference.
        /// </summary>
        public void Dispose()
        {
            // The null-conditional makes this a no-op when the wrapped object is null.
            rewardVideoAdObj?.Dispose();
        }

        /// <summary>
        /// AndroidJavaProxy dispatches Java interface calls to methods by name, so these lowercase
        /// method names must match the Java interface's method names.
        /// </summary>
        private sealed class LGRewardAdInteractionCallback : AndroidJavaProxy
        {
            private readonly ILGRewardAdInteractionCallback callback;

            public LGRewardAdInteractionCallback(ILGRewardAdInteractionCallback callback) :
                base("com.ss.union.sdk.ad.type.LGRewardVideoAd$InteractionCallback")
            {
                this.callback = callback;
            }

            public void onAdShow()
            {
                // The managed callback is not invoked on the Java thread that called the proxy;
                // the call is handed to UnityDispatcher.PostTask instead.
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnAdShow();
                });
            }

            public void onAdVideoBarClick()
            {
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnAdVideoBarClick();
                });
            }

            public void onAdClose()
            {
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnAdClose();
                });
            }

            public void onVideoComplete()
            {
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnVideoComplete();
                });
            }

            public void onVideoError()
            {
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnVideoError();
                });
            }

            /// <summary>
            /// The closure captures the verification flag, amount and name, and forwards them
            /// unchanged when the posted task runs.
            /// </summary>
            public void onRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
            {
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnRewardVerify(rewardVerify, rewardAmount, rewardName);
                });
            }

            public void onSkippedVideo()
            {
                UnityDispatcher.PostTask(() =>
                {
                    callback.OnSkippedVideo();
                });
            }
        }
    }
}
