/*
 * Wraps a Java full-screen video ad object, received through the constructor, and drives it from
 * C#. The two show methods resolve the activity from LightGameSDK.GetActivity, and any scene
 * constant, on the calling thread. They then use runOnUiThread to run the Java show call on the
 * Android UI thread. The setter methods pass proxies and flags straight to the Java object. The
 * nested proxy implements the Java interaction interface and hands each event to
 * UnityDispatcher.PostTask, which then calls the ILGFullScreenVideoAdInteractionCallback.
 */
namespace FenvaDex.Union
{
    using System;
    using UnityEngine;

    public sealed class LGFullScreenVideoAd : IDisposable
    {
        /// <summary>
        /// The Java ad object that every call goes through. It is set only by the constructor, and
        /// the two show methods return early when it is null.
        /// </summary>
        private AndroidJavaObject javaObject;

        /// <summary>
        /// Internal, so instances come only from code in this assembly that already holds the Java
        /// ad object.
        /// </summary>
        internal LGFullScreenVideoAd(AndroidJavaObject javaObject)
        {
            this.javaObject = javaObject;
        }

        /// <summary>
        /// Does nothing when there is no Java object. The activity is fetched on the calling thread
        /// and captured by the runnable, and runOnUiThread then runs
        /// showFullScreenVideoAd(activity) on the Android UI thread.
        /// </summary>
        public void ShowFullScreenVideoAd()
        {
            if (javaObject == null)
            {
                return;
            }
            var activity = LightGameSDK.GetActivity();
            AndroidJavaRunnable javaRunnable = () => javaObject.Call("showFullScreenVideoAd", activity);
            activity.Call("runOnUiThread", javaRunnable);
        }

        public void ShowFullScreenVideoAdWithScene(LGBURitSceneType type, string scene)
        {
            if (javaObject == null)
            {
                return;
            }
            var activity = LightGameSDK.GetActivity();
            // The $ in the name addresses the nested RitScenes class inside TTAdConstant, as JNI
            // class names require. Each case below reads one of its static fields.
            var cls = new AndroidJavaClass("com.fenvadex.sdk.openadsdk.TTAdConstant$RitScenes");
            AndroidJavaObject ritScenes;
            switch (type)
            {
                case LGBURitSceneType.BURitSceneType_custom:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("CUSTOMIZE_SCENES");
                    break;

                case LGBURitSceneType.BURitSceneType_home_open_bonus:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("HOME_OPEN_BONUS");
                    break;

                case LGBURitSceneType.BURitSceneType_home_svip_bonus:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("HOME_SVIP_BONUS");
                    break;

                case LGBURitSceneType.BURitSceneType_home_get_props:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("HOME_GET_PROPS");
                    break;

                case LGBURitSceneType.BURitSceneType_home_try_props:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("HOME_TRY_PROPS");
                    break;

                case LGBURitSceneType.BURitSceneType_home_get_bonus:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("HOME_GET_BONUS");
                    break;

                case LGBURitSceneType.BURitSceneType_home_gift_bonus:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("HOME_GIFT_BONUS");
                    break;

                case LGBURitSceneType.BURitSceneType_game_start_bonus:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("GAME_START_BONUS");
                    break;

                case LGBURitSceneType.BURitSceneType_game_reduce_waiting:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("GAME_REDUCE_WAITING");
                    break;

                case LGBURitSceneType.BURitSceneType_game_more_opportunities:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("GAME_MORE_OPPORTUNITIES");
                    break;

                case LGBURitSceneType.BURitSceneType_game_finish_rewards:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("GAME_FINISH_REWARDS");
                    break;

                case LGBURitSceneType.BURitSceneType_game_gift_bonus:
                    ritScenes = cls.GetStatic<AndroidJavaObject>("GAME_GIFT_BONUS");
                    break;

                // An enum value without a case throws here, before anything is posted, so the
                // runnable always captures an assigned ritScenes.
                default:
                    throw new NotSupportedException(string.Format("Unknown LGBURitSceneType: {0}", type));
            }
            // Runs on the UI thread with the activity, the scene constant and the scene string,
            // which is passed through exactly as given.
            AndroidJavaRunnable javaRunnable = () => javaObject.Call("showFullScreenVideoAd", activity, ritScenes, scene);
            activity.Call("runOnUiThread", javaRunnable);
        }

        public void SetInteractionCallback(ILGFullScreenVideoAdInteractionCallback interactionCallback)
        {
            // Wraps the C# listener in a proxy that implements the Java interaction callback
            // interface, so Java calls the proxy rather than the listener.
            var fullScreenVideoAdInteractionCallback = new FullScreenVideoAdInteractionCallback(interactionCallback);
            javaObject.Call("setInteractionCallback", fullScreenVideoAdInteractionCallback);
        }

        public void SetDownloadCallback(ILGAppDownloadCallback downloadCallback)
        {
            // Same pattern for download events, wrapped in LGAppDownloadCallback.
            var appDownloadCallback = new LGAppDownloadCallback(downloadCallback);
            javaObject.Call("setDownloadCallback", appDownloadCallback);
        }

        public LGAdInteractionType GetInteractionType()
        {
            // The Java side returns an object whose getIndex value Obj2InteractionType maps to the
            // enum. A null object gives UNKNOWN.
            AndroidJavaObject type = javaObject.Call<AndroidJavaObject>("getInteractionType");
            if (type != null)
            {
                int index = type.Call<int>("getIndex");
                return Obj2InteractionType(index);
            }
            return LGAdInteractionType.UNKNOWN;
        }

        public void SetShowDownLoadBar(bool show)
        {
            javaObject.Call("setShowDownLoadBar", show);
        }

        /// <summary>
        /// Maps the Java index as 2 to BROWSER, 3 to LANDING_PAGE, 4 to DOWNLOAD and 5 to DIAL. Any
        /// other value, such as 0 or 1, gives UNKNOWN, so a getIndex of 4 yields DOWNLOAD.
        /// </summary>
        private LGAdInteractionType Obj2InteractionType(int index)
        {
            if (index == 2)
            {
                return LGAdInteractionType.BROWSER;
            }
            if (index == 3)
            {
                return LGAdInteractionType.LANDING_PAGE;
            }
            if (index == 4)
            {
                return LGAdInteractionType.DOWNLOAD;
            }
            if (index == 5)
            {
                return LGAdInteractionType.DIAL;
            }
            return LGAdInteractionType.UNKNOWN;
        }

        public void Dispose()
        {
            javaObject?.Dispose();
        }

        /// <summary>
        /// AndroidJavaProxy dispatches by method name, so the lowercase method names below must
        /// match the Java interface named in the base call exactly.
        /// </summary>
        private sealed class FullScreenVideoAdInteractionCallback : AndroidJavaProxy
        {
            private readonly ILGFullScreenVideoAdInteractionCallback callback;

            public FullScreenVideoAdInteractionCallback(ILGFullScreenVideoAdInteractionCallback listener) : base("com.ss.union.sdk.ad.type.LGFullScreenVideoAd$InteractionCallback")
            {
                this.callback = listener;
            }

            public void onAdShow()
            {
                // Each event goes through UnityDispatcher.PostTask rather than straight to the
                // listener, because the proxy method runs on the Java thread that raised the
                // event.
                UnityDispatcher.PostTask(() => callback.OnAdShow());
            }

            public void onAdVideoBarClick()
            {
                UnityDispatcher.PostTask(() => callback.OnAdVideoBarClick());
            }

            public void onAdClose()
            {
                UnityDispatcher.PostTask(() => callback.OnAdClose());
            }

            public void onVideoComplete()
            {
                UnityDispatcher.PostTask(() => callback.OnVideoComplete());
            }

            public void onSkippedVideo()
            {
                UnityDispatcher.PostTask(() => callback.OnSkippedVideo());
            }
        }
    }
}
