// Stands in for the phone's Java side: Unity's player and activity, the app context and package manager (signing certificate), the notch plugin.
using System;
using UnityEngine;

namespace Jvm.android.content
{
    internal class Context
    {
        private static readonly Context app = new();

        public Context getApplicationContext() => app;
        public string getPackageName() => Application.identifier;
        public pm.PackageManager getPackageManager() => new();
    }
}

namespace Jvm.android.content.pm
{
    internal class PackageManager
    {
        public const int GET_SIGNATURES = 64;

        public PackageInfo getPackageInfo(string packageName, int flags) =>
            new() { signatures = (flags & GET_SIGNATURES) != 0 ? new[] { new Signature() } : null };
    }

    internal class PackageInfo
    {
        public Signature[] signatures;
    }

    internal class Signature
    {
        // The signing certificate: GAME_SIGNING_CERT as hex (':' or spaces allowed), else a fixed stand-in certificate.
        public byte[] toByteArray() =>
            Convert.FromHexString(J.Env("GAME_SIGNING_CERT", "308201a53082010ea00302010202044c3f1a2b").Replace(":", "").Replace(" ", ""));
    }
}

namespace Jvm.android.app
{
    internal class Activity : content.Context
    {
        // The "UI thread" is the game's own thread here, so the runnable runs at once.
        public void runOnUiThread(AndroidJavaProxy action) => J.On(action, "run");
    }
}

namespace Jvm.com.unity3d.player
{
    internal static class UnityPlayer
    {
        public static android.app.Activity currentActivity = new();
    }
}

namespace Jvm.com.merge.pluginlib
{
    internal static class NotchHelper
    {
        public static bool hasNotch() => J.Env("GAME_NOTCH", "0") == "1";
    }
}
