/*
 * Wraps a native Android game services class so C# code can start the service, request
 * permissions, log players in, switch or bind accounts, share recorded or edited video, record the
 * screen, show a floating window and reach the ad manager. Each action looks up the Unity
 * activity, and most wrap their native call in a Java Runnable posted to the activity's UI thread,
 * so they return before the work runs. Results come back through private AndroidJavaProxy classes.
 * These turn the Java result objects into C# result types and forward them to the caller's
 * callback interface. The share, record and editor proxies forward through
 * UnityDispatcher.PostTask, while the login proxies call the callback directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 小游戏能力代理
    /// </summary>
    public class LightGameSDK
    {
        /// <summary>
        /// One static handle to the Java class, shared by all instances and created when the type
        /// is first used; every native call below is a CallStatic on it.
        /// </summary>
        private static readonly AndroidJavaClass Instance = new AndroidJavaClass("com.ss.union.game.sdk.LGSDK");

        /// <summary>
        /// Cache filled on the first GetActivity call and shared across all instances; nothing in
        /// this class ever clears it.
        /// </summary>
        private static AndroidJavaObject activity;
        
        
        /// <summary>
        /// 获取当前Unity Activity
        /// </summary>
        /// <returns>返回Activity 对象</returns>
        public static AndroidJavaObject GetActivity()
        {
            // Only the first call looks up UnityPlayer.currentActivity; every later call returns
            // the cached object without asking Java again.
            if (activity == null)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                Debug.Log("unityPlayer:" + jc);
                activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                Debug.Log("unityPlayer activity:" + activity);
            }
            return activity;
        }
        
        /// <summary>
        /// 获取 applicationContext
        /// </summary>
        /// <returns></returns>
        public static AndroidJavaObject GetApplicationContext(AndroidJavaObject activity)
        {
            // Callers pass GetActivity() here, so every context-taking native call gets the
            // application context rather than the activity itself.
            return activity.Call<AndroidJavaObject>("getApplicationContext"); //context
        }
        

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="gameConfig"></param>
        public static void Init(LightGameConfig gameConfig)
        {
            // A null config is logged and ignored, so init is never reached and later calls run
            // against an uninitialised native side.
            if (gameConfig == null)
            {
                Debug.LogError("gameConfig or teaConfig or ttAdConfig can't be null ");
                return;
            }

            // The lambda captures gameConfig, so its Handle is read only when the UI thread runs
            // the runnable, not when Init returns.
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                Instance.CallStatic("init", GetApplicationContext(GetActivity()), gameConfig.Handle);
            };
            
            // Init returns right after posting, so code that runs immediately afterwards cannot
            // assume initialisation has finished.
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }
        
        /// <summary>
        /// 如果需要，请求权限。
        /// </summary>
        public static void RequestPermissionIfNecessary()
        {
            // Runs on the calling thread, unlike the posted actions, and returns before any
            // permission result is known.
            Instance.CallStatic("requestPermissionIfNecessary", GetApplicationContext(GetActivity()));
        }

        /// <summary>
        /// 检查是否支持抖音分享（包括检查抖音版本是否支持分享）
        /// </summary>
        /// <returns></returns>
        public bool CheckSupDouYinShare()
        {
            // A synchronous native call whose boolean is returned straight to the caller; it is
            // the check that RecordQuickShare expects to run first.
            return Instance.CallStatic<bool>("checkSupDouYinShare", GetApplicationContext(GetActivity()));            
        }

        /// <summary>
        /// 分享给抖音好友
        /// </summary>
        /// <param name="douyinShareDTO"></param>
        /// <param name="callback"></param>
        public void DouYinShare(LGDouyinShareDTO douyinShareDTO, ILGDouYinShareCallback callback)
        {
            // A missing DTO or callback is logged and the share is skipped, so the callback is
            // never invoked for that request.
            if (douyinShareDTO == null || callback == null)
            {
                Debug.LogError("LGDouyinShareDTO or ILGDouYinShareCallback can't be null ");
                return;
            }
            
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                // The proxy is built inside the runnable, so a new one exists per share request,
                // and the DTO is converted to its Java form only when the UI thread runs.
                DouYinShareCallback douYinShareCallback = new DouYinShareCallback(callback);
                Instance.CallStatic("douYinShare", douYinShareCallback, douyinShareDTO.GetDouyinDTO());
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }

        /// <summary>
        /// 分享录制好的视频到抖音，用户此时无法看到实时预览画面。
        /// 调用时需要先调用 CheckSupDouYinShare 检测。
        /// </summary>
        /// <param name="douyinShareDTO"></param>
        /// <param name="callback"></param>
        /// <param name="previewCallback"></param>
        public void RecordQuickShare(LGDouyinShareDTO douyinShareDTO, ILGQuickDouyinShareCallback callback,
            ILGDouyinShareVideoPreviewCallback previewCallback)
        {
            if (douyinShareDTO == null || callback == null)
            {
                Debug.LogError("LGDouyinShareDTO or ILGDouYinShareCallback can't be null ");
                return;
            }
            
            // The activity, not the application context, is passed here, together with a proxy
            // that reports failures as an error code and message instead of a result object.
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                QuickDouYinShareCallback quickDouYinShareCallback = new QuickDouYinShareCallback(callback);
                Instance.CallStatic("quickShareToDouYin", GetActivity(), douyinShareDTO.GetDouyinDTO(),
                    quickDouYinShareCallback);
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }

        /// <summary>
        /// Takes no DTO and does no null check, so a null callback still reaches the native call,
        /// and every proxy method then returns without doing anything.
        /// </summary>
        public void HighQualityVideoShare(ILGHighQualityDouyinShareCallback callback,
            ILGDouyinShareVideoPreviewCallback previewCallback)
        {
            
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                // The proxy implements a different Java interface from the other share calls: it
                // only reports failure with a code and message, or success with no data.
                HighQualityDouYinShareCallback highQualityDouYinShareCallback = new HighQualityDouYinShareCallback(callback);
                Instance.CallStatic("highQualityVideoShare", GetActivity(),highQualityDouYinShareCallback);
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }

        /// <summary>
        /// 创建悬浮窗
        /// </summary>
        /// <param name="identfiler"></param>
        public void ShowFloatWindow(int x, int y, string identfiler)
        {
            // The x and y values are captured by the lambda and passed unchanged to the native
            // create call together with the activity.
            AndroidJavaRunnable runnable = () => {
                var activity = GetActivity();
                Instance.CallStatic("create", activity, x, y);
            };
            GetActivity().Call("runOnUiThread", runnable);
        }
        
        /// <summary>
        /// 移出悬浮窗（当前仅输出日志）
        /// </summary>
        /// <param name="identfiler"></param>
        public void DismissFloatWindow(string identfiler)
        {
            Debug.Log("DismissFloatWindow---");
        }
        
        /// <summary>
        /// 销毁悬浮窗
        /// </summary>
        /// <param name="identfiler"></param>
        public void DestoryFloatWindow(string identfiler) 
        {
            // The native destroy call takes no arguments, so it acts on whichever window the
            // native side currently holds.
            AndroidJavaRunnable runnable = () => {
                Instance.CallStatic("destroy");
            };
            GetActivity().Call("runOnUiThread", runnable);
        }
        
        
        /// <summary>
        /// 检查当前是否支持录屏
        /// </summary>
        public static LGScreenRecordResult CheckSupScreenReocrd()
        {
            var result = new LGScreenRecordResult();
            result.ParseAndroidObj(Instance.CallStatic<AndroidJavaObject>("checkSupScreenReocrd", GetActivity()));
            return result;
        }        
        
        /// <summary>
        /// 录屏操作，支持开始，暂停，继续，停止
        /// 需要先调用 CheckSupScreenReocrd 检测设备是否支持
        /// </summary>
        /// <param name="recordDTO"></param>
        public void ScreenRecordOperate(LGScreenRecordDTO recordDTO, ILGScreenRecordCallback callback)
        {
            if (recordDTO == null || callback == null)
            {
                Debug.LogError("LGScreenRecordDTO or ILGScreenRecordCallback can't be null ");
                return;
            }
            
            // The Java enum constants are read on the calling thread, before the runnable is
            // posted.
            var operate = new AndroidJavaClass("com.ss.union.sdk.videoshare.dto.enums.LGScreenRecordOperate");
            
            // START is the default, so any Operate value that the switch below does not list,
            // START included, is sent as START.
            var nativeedOperate = operate.GetStatic<AndroidJavaObject>("START");
            
            // Maps the C# enum to the Java constant of the same name; for example Operate PAUSE
            // reads the static PAUSE field and replaces the default.
            switch (recordDTO.Operate)
            {
                case LGScreenRecordOperate.PAUSE:
                    nativeedOperate = operate.GetStatic<AndroidJavaObject>("PAUSE");
                    break;
                case LGScreenRecordOperate.RESUME:
                    nativeedOperate = operate.GetStatic<AndroidJavaObject>("RESUME"); 
                    break;
                case LGScreenRecordOperate.STOP:
                    nativeedOperate = operate.GetStatic<AndroidJavaObject>("STOP"); 
                    break;
            }
            
            // A fresh proxy is created per operation, so each start, pause, resume or stop reports
            // through the callback given with that call.
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                ScreenRecordCallback screenRecordCallback = new ScreenRecordCallback(callback);
                Instance.CallStatic("screenRecordOperate", GetActivity(), nativeedOperate, screenRecordCallback);
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }

        /// <summary>
        /// 分享当前编辑的视频
        /// </summary>
        /// <param name="shareDTO"></param>
        /// <param name="callback"></param>
        public void AIEditorVideoShare(LGAIVideoEditorShareDTO shareDTO, ILGAIVideoEditorShareCallback callback)
        {
            if (shareDTO == null || callback == null)
            {
                Debug.LogError("LGAIVideoEditorShareDTO or ILGAIVideoEditorShareCallback can't be null ");
                return;
            }
            
            // Only the converted DTO and the proxy are passed; unlike the other share calls, no
            // activity or context is handed to the native side.
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                AIVideoEditorShareCallback aiShareCallback = new AIVideoEditorShareCallback(callback);
                Instance.CallStatic("aiEditorVideoShare", shareDTO.GetAndroidJavaObject(), aiShareCallback);
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }

            /// <summary>
        /// 普通登录
        /// </summary>
        /// <param name="loginCallback"></param>
        public void NormalLogin(ILGLoginCallback loginCallback)
        {
            // A null callback means the login never starts, because a failure could not be
            // reported anywhere.
            if (loginCallback == null)
            {
                Debug.LogError("ILGLoginCallback can't be null ");
                return;
            }
            
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                LoginCalback _loginCallback = new LoginCalback(loginCallback);
                // Success and failure arrive through LoginCalback, which calls the callback
                // directly instead of posting it through UnityDispatcher.
                Instance.CallStatic("loginNormal", GetActivity(),_loginCallback);
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }
        
        /// <summary>
        /// 切换账号
        /// </summary>
        /// <param name="switchAccountCallback"></param>
        public void SwitchAccount(ILGSwitchAccountCallback switchAccountCallback)
        {
            if (switchAccountCallback == null)
            {
                Debug.LogError("ILGSwitchAccountCallback can't be null ");
                return;
            }
            
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                SwitchAccountCallback _switchAccountCallback = new SwitchAccountCallback(switchAccountCallback);
                // Uses the same pattern as NormalLogin: it runs on the UI thread, and the proxy's
                // results go straight to the caller's callback.
                Instance.CallStatic("switchAccount", GetActivity(), _switchAccountCallback);
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);
        }
        
        /// <summary>
        /// 游客账号绑定
        /// </summary>
        /// <param name="bindCallback"></param>
        public void VisitorBindAccount(ILGAccountBindCallback bindCallback)
        {
            if (bindCallback == null)
            {
                Debug.LogError("ILGAccountBindCallback can't be null ");
                return;
            }
            
            AndroidJavaRunnable androidJavaRunnable = () =>
            {
                AccountBindCallback _bindCallback = new AccountBindCallback(bindCallback);
                // The binding result arrives as a user object on success, or as an error code and
                // message on failure, through AccountBindCallback.
                Instance.CallStatic("visitorBindAccount",GetActivity(),_bindCallback);
            };
            
            GetActivity().Call("runOnUiThread", androidJavaRunnable);            
        }
        
        /// <summary>
        /// 检查是否是游客账号
        /// </summary>
        /// <returns></returns>
        public bool IsVisitor()
        {
            // A synchronous call made on the calling thread with no arguments; its boolean comes
            // straight back.
            return Instance.CallStatic<bool>("isVisitor");     
        }
        
        /// <summary>
        /// 获取广告工具
        /// </summary>
        /// <returns></returns>
        public LGAdManager GetADManager()
        {
            // The native getAdManager is called every time, but only the first returned Java
            // object is wrapped and cached; later calls return that first wrapper.
            var adManagerNative = Instance.CallStatic<AndroidJavaObject>("getAdManager");
            if (adManager == null)
            {
                adManager = new LGAdManager(adManagerNative);
            }
            return adManager;
        }

        /// <summary>
        /// A per-instance cache, so each LightGameSDK instance keeps its own LGAdManager wrapper.
        /// </summary>
        private LGAdManager adManager;
        
        /// <summary>
        /// 转换Java List为C# List
        /// </summary>
        /// <param name="javaObject"></param>
        /// <returns></returns>
        private static List<string> ConvertListObj2List(AndroidJavaObject javaObject)
        {
            List<string> csharpStringList = new List<string>();
            // A null Java list gives null, not an empty list, so callbacks such as OnSaveAlbum can
            // receive null.
            if (javaObject == null)
            {
                return null;
            }

            // Copies by index through the Java List size and get methods; for example a size of 2
            // makes get(0) and get(1), giving a two-item list in the same order.
            int size = javaObject.Call<int>("size");
            for (int i = 0; i < size; i++)
            {
                string str = javaObject.Call<string>("get", i);
                csharpStringList.Add(str);
            }
            return csharpStringList;
        }


        /// <summary>
        /// 抖音分享回调Java 类
        /// </summary>
        private sealed class DouYinShareCallback : AndroidJavaProxy
        {
            private readonly ILGDouYinShareCallback douYinShareCallback;

            /// <summary>
            /// The base constructor names the Java interface to implement, and method calls are
            /// matched by name, so the lower-case method names here must stay as they are.
            /// </summary>
            public DouYinShareCallback(ILGDouYinShareCallback douYinShareCallback) : base(
                "com.ss.union.sdk.videoshare.callback.LGDouYinShareCallback")
            {
                this.douYinShareCallback = douYinShareCallback;
            }
                
            /// <summary>
            /// The result is parsed on the calling Java thread before posting, so the queued task
            /// only touches the C# copy and not the Java object.
            /// </summary>
            public void onFail(AndroidJavaObject shareResultObj)
            {
                if (douYinShareCallback == null) return;
                LGDouYinShareResult shareResult = new LGDouYinShareResult();
                shareResult.ParseAndroidObj(shareResultObj);
                UnityDispatcher.PostTask(() => douYinShareCallback.OnFail(shareResult));
            }
            
            public void onSuc(AndroidJavaObject shareResultObj)
            {
                if (douYinShareCallback == null) return;
                LGDouYinShareResult shareResult = new LGDouYinShareResult();
                shareResult.ParseAndroidObj(shareResultObj);
                UnityDispatcher.PostTask(() => douYinShareCallback.OnSuc(shareResult));
            }
                
            /// <summary>
            /// The Java list is converted inside the posted task, so the conversion runs when the
            /// dispatcher executes the task, not inside this call.
            /// </summary>
            public void onSaveAlbum(AndroidJavaObject filePathListObj)
            {
                if (douYinShareCallback == null) return;
                UnityDispatcher.PostTask(() => douYinShareCallback.OnSaveAlbum(ConvertListObj2List(filePathListObj)));
            }
        }

        /// <summary>
        /// 抖音分享回调
        /// </summary>
        private sealed class QuickDouYinShareCallback : AndroidJavaProxy
        {
            private readonly ILGQuickDouyinShareCallback quickDouyinShareCallback;

            /// <summary>
            /// Implements the same Java interface as DouYinShareCallback, but maps its three
            /// methods onto the quick-share callback's own methods.
            /// </summary>
            public QuickDouYinShareCallback(ILGQuickDouyinShareCallback quickDouyinShareCallback) : base(
                "com.ss.union.sdk.videoshare.callback.LGDouYinShareCallback")
            {
                this.quickDouyinShareCallback = quickDouyinShareCallback;
            }
             
            public void onFail(AndroidJavaObject shareResultObj)
            {
                if (quickDouyinShareCallback == null) return;
                LGDouYinShareResult shareResult = new LGDouYinShareResult();
                shareResult.ParseAndroidObj(shareResultObj);
                    
                UnityDispatcher.PostTask(() =>
                {
                    // Only Errno and ErrMsg are passed on, so StayInDouYin from the parsed result
                    // does not reach this callback.
                    quickDouyinShareCallback.OnError(shareResult.Errno, shareResult.ErrMsg);
                });
                
            }

            public void onSuc(AndroidJavaObject shareResultObj)
            {
                if (quickDouyinShareCallback == null) return;
                LGDouYinShareResult shareResult = new LGDouYinShareResult();
                shareResult.ParseAndroidObj(shareResultObj);
                UnityDispatcher.PostTask(() => quickDouyinShareCallback.OnSuc(shareResult));
            }

            public void onSaveAlbum(AndroidJavaObject filePathListObj)
            {
                if (quickDouyinShareCallback == null) return;
                UnityDispatcher.PostTask(() => quickDouyinShareCallback.OnSaveAlbum(ConvertListObj2List(filePathListObj)));
            }
        }
        
        /// <summary>
        /// 抖音分享高品质分享回调
        /// </summary>
 
         private sealed class HighQualityDouYinShareCallback : AndroidJavaProxy
        {
            private readonly ILGHighQualityDouyinShareCallback highQualityDouyinShareCallback;
            public HighQualityDouYinShareCallback(ILGHighQualityDouyinShareCallback highQualityDouyinShareCallback) : base(
                "com.ss.union.sdk.videoshare.callback.LGHighQualityVideoShareCallback")
            {
                this.highQualityDouyinShareCallback = highQualityDouyinShareCallback;
            }

            /// <summary>
            /// The native side supplies the code and message as plain values, so no result object
            /// is parsed here.
            /// </summary>
            public void onFail(int code, string msg)
            {
                if (highQualityDouyinShareCallback == null) return;
                    
                UnityDispatcher.PostTask(() =>
                {
                    highQualityDouyinShareCallback.OnError(code, msg);
                });
                
            }
            /// <summary>
            /// Success carries no data and is reported as OnStartShare.
            /// </summary>
            public void onSuccess()
            {
                if (highQualityDouyinShareCallback == null) return;
                UnityDispatcher.PostTask(() => highQualityDouyinShareCallback.OnStartShare());
            }
        }
        
        
        /// <summary>
        /// 录屏结果回调
        /// </summary>
        private sealed class ScreenRecordCallback : AndroidJavaProxy
        {
            
            private readonly ILGScreenRecordCallback screenRecordCallback;

            public ScreenRecordCallback(ILGScreenRecordCallback screenRecordCallback) : base(
                "com.ss.union.sdk.videoshare.callback.LGScreenRecordCallback")
            {
                this.screenRecordCallback = screenRecordCallback;
            }
            
            /// <summary>
            /// The parameter is a screen recording result; the parse fills in
            /// Errno, ErrMsg and RecordFilePath.
            /// </summary>
            public void onFail(AndroidJavaObject recordResultObj)
            {
                if (screenRecordCallback == null) return;
                LGScreenRecordResult recordResult = new LGScreenRecordResult();
                recordResult.ParseAndroidObj(recordResultObj);
                UnityDispatcher.PostTask(() => screenRecordCallback.OnFail(recordResult));
            }
            public void onSuc(AndroidJavaObject recordResultObj)
            {
                if (screenRecordCallback == null) return;
                LGScreenRecordResult recordResult = new LGScreenRecordResult();
                recordResult.ParseAndroidObj(recordResultObj);
                UnityDispatcher.PostTask(() => screenRecordCallback.OnSuc(recordResult));
            }
        }
        
        /// <summary>
        /// 智能剪辑视频分享
        /// </summary>
        private sealed class AIVideoEditorShareCallback : AndroidJavaProxy
        {
            
            private readonly ILGAIVideoEditorShareCallback videoEditorShareCallback;

            public AIVideoEditorShareCallback(ILGAIVideoEditorShareCallback callback) : base(
                "com.ss.union.sdk.videoshare.callback.LGAIVideoEditorShareCallback")
            {
                videoEditorShareCallback = callback;
            }
            
            public void onFail(AndroidJavaObject editorShareResultObj)
            {
                if (videoEditorShareCallback == null) return;
                LGAIVideoEditorShareResult editorShareResult = new LGAIVideoEditorShareResult();
                editorShareResult.ParseAndroidObj(editorShareResultObj);
                UnityDispatcher.PostTask(() => videoEditorShareCallback.OnFail(editorShareResult));
            }
            
            public void onSuc(AndroidJavaObject editorShareResultObj)
            {
                if (videoEditorShareCallback == null) return;
                LGAIVideoEditorShareResult editorShareResult = new LGAIVideoEditorShareResult();
                editorShareResult.ParseAndroidObj(editorShareResultObj);
                UnityDispatcher.PostTask(() => videoEditorShareCallback.OnSuc(editorShareResult));
            }
            
            /// <summary>
            /// Each progress value gets its own posted task, so a stream of progress updates queues
            /// one task per value.
            /// </summary>
            public void onEditingProgress(int progress)
            {
                if (videoEditorShareCallback == null) return;
                UnityDispatcher.PostTask(() => videoEditorShareCallback.OnEditingProgress(progress));
            }
        }

        /// <summary>
        /// 登录结果回调
        /// </summary>
        private sealed class LoginCalback : AndroidJavaProxy
        {
            /// <summary>
            /// Not readonly, unlike the fields in the share proxies, but it is only assigned in the
            /// constructor.
            /// </summary>
            private ILGLoginCallback loginCallback;

            public LoginCalback(ILGLoginCallback loginCallback) : base(
                "com.ss.union.login.sdk.callback.LGLoginCallback")
            {
                this.loginCallback = loginCallback;
            }

            public void onSuccess(AndroidJavaObject javaObject)
            {
                if (loginCallback == null) return;
                LGUser lgUser = new LGUser();
                lgUser.ParseAndroidObj(javaObject);
                // Called directly on the thread that invoked the proxy, not through
                // UnityDispatcher, so handlers must not assume they run on Unity's thread.
                loginCallback.OnSuc(lgUser);
            }

            /// <summary>
            /// A null failure object returns early, so the caller gets neither success nor failure
            /// for that login.
            /// </summary>
            public void onFail(AndroidJavaObject javaObject)
            {
                if (loginCallback == null || javaObject == null) return;
                LGSDKBaseResult sdkBaseResult = new LGSDKBaseResult();
                // Reads the Java fields error_code and error_msg directly instead of calling
                // getErrNo and getErrMsg as LGSDKBaseResult.ParseAndroidObj does.
                sdkBaseResult.Errno = javaObject.Get<int>("error_code");
                sdkBaseResult.ErrMsg = javaObject.Get<string>("error_msg");
                loginCallback.OnFail(sdkBaseResult);
            }
        }

        /// <summary>
        /// 切换账号结果回调
        /// </summary>
        private sealed class SwitchAccountCallback : AndroidJavaProxy
        {
            private ILGSwitchAccountCallback switchAccountCallback;

            public SwitchAccountCallback(ILGSwitchAccountCallback switchAccountCallback) : base(
                "com.ss.union.login.sdk.callback.LGSwitchAccountCallback")
            {
                this.switchAccountCallback = switchAccountCallback;
            }

            public void onSuccess(AndroidJavaObject javaObject)
            {
                if (switchAccountCallback == null) return;
                LGUser lgUser = new LGUser();
                lgUser.ParseAndroidObj(javaObject);
                // Like the login proxy, this forwards the parsed user directly on the calling
                // thread.
                switchAccountCallback.OnSuc(lgUser);
            }

            public void onFail(AndroidJavaObject javaObject)
            {
                // A null failure object is dropped silently, just as in LoginCalback.onFail.
                if (switchAccountCallback == null || javaObject == null) return;
                LGSDKBaseResult sdkBaseResult = new LGSDKBaseResult();
                sdkBaseResult.Errno = javaObject.Get<int>("error_code");
                sdkBaseResult.ErrMsg = javaObject.Get<string>("error_msg");
                switchAccountCallback.OnFail(sdkBaseResult);
            }
        }

        /// <summary>
        /// 账号绑定回调
        /// </summary>
        private sealed class AccountBindCallback : AndroidJavaProxy
        {
            private ILGAccountBindCallback bindCallback;

            public AccountBindCallback(ILGAccountBindCallback bindCallback) : base(
                "com.ss.union.login.sdk.callback.LGAccountBindCallback")
            {
                this.bindCallback = bindCallback;
                
            }

            public void onSuccess(AndroidJavaObject javaObject)
            {
                if (bindCallback == null) return;
                LGUser lgUser = new LGUser();
                lgUser.ParseAndroidObj(javaObject);
                // Success forwards the parsed user directly, with no dispatch step.
                bindCallback.OnSuc(lgUser);
            }

            public void onFail(AndroidJavaObject javaObject)
            {
                if (bindCallback == null || javaObject == null) return;
                LGSDKBaseResult sdkBaseResult = new LGSDKBaseResult();
                sdkBaseResult.Errno = javaObject.Get<int>("error_code");
                sdkBaseResult.ErrMsg = javaObject.Get<string>("error_msg");
                // Reads the same error_code and error_msg fields as the login and switch-account
                // proxies, on the thread that invoked the proxy.
                bindCallback.OnFail(sdkBaseResult);
            }
        }
    }
}
