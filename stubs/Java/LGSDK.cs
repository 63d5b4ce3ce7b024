// Stands in for the game SDK's Java side: LGSDK (init, permissions, visitor login, Douyin share, screen recording, float window), its config, user, DTOs, results and callback interfaces.
using UnityEngine;
using Jvm.android.app;
using Jvm.com.ss.union.login.sdk.model;
using Jvm.com.ss.union.sdk.videoshare.dto;
using Jvm.com.ss.union.sdk.videoshare.dto.enums;

namespace Jvm.com.ss.union.game.sdk
{
    internal class LGConfig
    {
        public string appId, appName, channel, abTestVersion;
        public bool debug;
        public int loginMode;
    }

    internal static class LGSDK
    {
        private static readonly com.ss.union.sdk.ad.LGAdManager adManager = new();

        public static void init(android.content.Context context, LGConfig config)
        {
            J.Log("LGSDK", "init", config.appName, "channel=" + config.channel, "debug=" + config.debug);
            fenvadex.applog.AppLog.start();
        }

        /// <summary>
        /// Only logs here; on a device this can show the system permission prompt.
        /// </summary>
        public static void requestPermissionIfNecessary(android.content.Context context) => J.Log("LGSDK", "requestPermissionIfNecessary");
        public static com.ss.union.sdk.ad.LGAdManager getAdManager() => adManager;
        /// <summary>
        /// Share support and visitor status are always true in this stub, whatever the device or
        /// login, where the real SDK checks them.
        /// </summary>
        public static bool checkSupDouYinShare(android.content.Context context) => true;
        public static bool isVisitor() => true;

        /// <summary>
        /// Sharing always reports success here without sharing anything; the real calls hand off to
        /// the share app and report its result.
        /// </summary>
        public static void douYinShare(AndroidJavaProxy callback, LGDouYinShareDTO dto) => Done("douYinShare", callback, "onSuc", new LGResult());
        public static void quickShareToDouYin(Activity activity, LGDouYinShareDTO dto, AndroidJavaProxy callback) => Done("quickShareToDouYin", callback, "onSuc", new LGResult());
        public static void highQualityVideoShare(Activity activity, AndroidJavaProxy callback) => Done("highQualityVideoShare", callback, "onSuccess");

        public static void aiEditorVideoShare(LGAIVideoEditorShareDTO dto, AndroidJavaProxy callback)
        {
            J.On(callback, "onEditingProgress", 100);
            Done("aiEditorVideoShare", callback, "onSuc", new LGResult { aiEditedVideoPath = dto.inputVideoPath });
        }

        public static LGResult checkSupScreenReocrd(Activity activity) => new();

        public static void screenRecordOperate(Activity activity, LGScreenRecordOperate operate, AndroidJavaProxy callback) =>
            Done("screenRecord " + operate, callback, "onSuc",
                new LGResult { recordFilePath = operate == LGScreenRecordOperate.STOP ? LGDouYinShareDTO.getShareFilePath() + "record.mp4" : null });

        /// <summary>
        /// Login, account switch and bind succeed at once with a visitor user made from the device
        /// id; the real SDK shows its login screens first.
        /// </summary>
        public static void loginNormal(Activity activity, AndroidJavaProxy callback) => Done("loginNormal", callback, "onSuccess", LGUser.Visitor());
        public static void switchAccount(Activity activity, AndroidJavaProxy callback) => Done("switchAccount", callback, "onSuccess", LGUser.Visitor());
        public static void visitorBindAccount(Activity activity, AndroidJavaProxy callback) => Done("visitorBindAccount", callback, "onSuccess", LGUser.Visitor());

        public static void create(Activity activity, int x, int y) => J.Log("LGSDK", "float window at", x, y);
        public static void destroy() => J.Log("LGSDK", "float window destroyed");

        private static void Done(string what, AndroidJavaProxy callback, string method, params object[] args)
        {
            J.Log("LGSDK", what);
            J.On(callback, method, args);
        }
    }
}

namespace Jvm.com.ss.union.login.sdk.callback
{
    internal interface LGLoginCallback { }
    internal interface LGSwitchAccountCallback { }
    internal interface LGAccountBindCallback { }
}

namespace Jvm.com.ss.union.login.sdk.model
{
    internal class LGUser
    {
        public string open_id, token, nick_name;
        public bool is_visitor;

        internal static LGUser Visitor()
        {
            var did = fenvadex.applog.AppLog.getDid();
            return new() { open_id = "visitor_" + did, token = "token_" + did, nick_name = "游客", is_visitor = true };
        }
    }
}

namespace Jvm.com.ss.union.sdk.videoshare.callback
{
    internal interface LGDouYinShareCallback { }
    internal interface LGHighQualityVideoShareCallback { }
    internal interface LGScreenRecordCallback { }
    internal interface LGAIVideoEditorShareCallback { }
}

namespace Jvm.com.ss.union.sdk.videoshare.dto
{
    internal class LGDouYinShareDTO
    {
        internal enum Type { PICTURE, VIDEO }

        public object activity, dyMicroAppInfo;
        public java.util.ArrayList pathList = new();
        public Type type = Type.VIDEO;
        public string backClassName;

        public static string getShareFilePath() => "/sdcard/Android/data/" + Application.identifier + "/files/share/";
    }

    internal class LGAIVideoEditorShareDTO
    {
        public object activity, dyMicroAppInfo;
        public string inputVideoPath, backClassName;
        public bool dyShareAfterEditedVideo;
    }

    internal class LGResult
    {
        public int errNo;
        public string errMsg = "success", recordFilePath, aiEditedVideoPath;
        public bool stayInDouYin;

        public int getErrNo() => errNo;
        public string getErrMsg() => errMsg;
    }
}

namespace Jvm.com.ss.union.sdk.videoshare.dto.enums
{
    internal enum LGScreenRecordOperate { START, PAUSE, RESUME, STOP }
}

namespace Jvm.com.fenvadex.sdk.open.aweme.@base
{
    internal class TikTokMicroAppInfo
    {
        public void setAppTitle(string v) { }
        public void setDescription(string v) { }
        public void setAppId(string v) { }
        public void setAppUrl(string v) { }
    }
}
