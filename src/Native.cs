/*
 * Bridges to Android and platform services through JNI and Application. It detects a screen notch
 * once and caches the answer. It also opens the store page or a mail draft, and reschedules the
 * offline reminder notifications. It can also return the SHA-1 fingerprint of the app's signing
 * certificate as uppercase hex pairs separated by colons.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class Native
{
    /// <summary>
    /// Holds three states: 0 means not checked yet, 1 means no notch, 2 means notch. This lets the
    /// JNI call run only once.
    /// </summary>
    private static int _hasNotch;

    private static bool hasNotch()
    {
        bool pluginHasNotch = new AndroidJavaClass("com.merge.pluginlib.NotchHelper").CallStatic<bool>("hasNotch", new object[0]);
        // Counts as a notch when the plugin reports one or the safe area starts above the screen's
        // bottom edge.
        return pluginHasNotch || Screen.safeArea.y > 0;
    }

    public static bool HasNotch()
    {
        if (_hasNotch == 0)
        {
            _hasNotch = hasNotch() ? 2 : 1;
        }
        return _hasNotch == 2;
    }

    public static string GetHashKey()
    {
        return _GetHashKey();
    }

    public static void rate5Star()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public static void SendMail(string address, string subject, string content)
    {
        Utils.Log("sendMail", address, subject, content);

        // EscapeURL turns spaces into '+', which mailto does not read as a space, so they are
        // rewritten as %20.
        subject = UnityEngine.Networking.UnityWebRequest.EscapeURL(subject).Replace("+", "%20");
        content = UnityEngine.Networking.UnityWebRequest.EscapeURL(content).Replace("+", "%20");
        Application.OpenURL("mailto:" + address + "?subject=" + subject + "&body=" + content);
    }

    public static void UpdateLocalAlarms()
    {
        // Pending notifications are cancelled first, so calling this again replaces the schedule
        // instead of adding to it.
        MyLocalNotification.Init();
        // When the earnings are above zero, "$1" in the text is replaced with the formatted
        // amount. Otherwise the alternate text is used. The delays in seconds match the text keys:
        // 3600 is 1 hour, 82800 is 23 hours, and 259200 is 72 hours.
        MyLocalNotification.UpdateAlarm(GameData.GetOfflineEarnings(60) > 0 ? Context.GetText("ios-alarm-1h").Replace("$1", GameData.Format(GameData.GetOfflineEarnings(60))) : Context.GetText("ios-alarm-1h-2"), 3600);
        MyLocalNotification.UpdateAlarm(Context.GetText("ios-alarm-23h"), 82800);
        MyLocalNotification.UpdateAlarm(Context.GetText("ios-alarm-24h"), 86400);
        MyLocalNotification.UpdateAlarm(Context.GetText("ios-alarm-25h"), 90000);
        MyLocalNotification.UpdateAlarm(Context.GetText("ios-alarm-47h"), 169200);
        MyLocalNotification.UpdateAlarm(Context.GetText("ios-alarm-48h"), 172800);
        MyLocalNotification.UpdateAlarm(Context.GetText("ios-alarm-72h"), 259200);
    }

    //get hashkey
    private static string _GetHashKey()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"); //活动对象
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"); //包管理对象
        string packageName = currentActivity.Call<string>("getPackageName"); //获取包名
        int GET_SIGNATURES = packageManager.GetStatic<int>("GET_SIGNATURES");  //获取签名标记
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, GET_SIGNATURES); //获取包信息对象
        AndroidJavaObject[] signatures = packageInfo.Get<AndroidJavaObject[]>("signatures"); //包签名
        // Only the first signature is hashed. When the package reports no signatures, the method
        // returns null.
        if (signatures != null && signatures.Length > 0)
        {
            string hashKey = null;
            {
                byte[] bytes = signatures[0].Call<byte[]>("toByteArray");
                new SHA1CryptoServiceProvider();
                bytes = new SHA1CryptoServiceProvider().ComputeHash(bytes);
                StringBuilder builder = new StringBuilder();
                foreach (var item in bytes)
                {
                    // Each byte is written as two lowercase hex digits followed by a colon. The
                    // colon after the last byte is then cut off and the text uppercased. For
                    // example, bytes 0x0A and 0xFF give "0A:FF".
                    builder.Append(Convert.ToString(item, 16).PadLeft(2, '0')).Append(":");
                }
                hashKey = builder.ToString().Substring(0, builder.Length - 1).ToUpper();
            }
            return hashKey;
        }
        return null;
    }

}
