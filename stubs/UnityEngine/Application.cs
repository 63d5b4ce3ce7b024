// Stands in for UnityEngine.Debug, Application, Screen, SleepTimeout and SystemInfo on an Android phone.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        static void Print(object m) => Console.Out.WriteLine((m?.ToString() ?? "Null").Replace("\r", "").Replace('\n', ' '));
        public static void Log(object message) => Print(message);
        public static void LogFormat(string format, params object[] args) => Print(string.Format(format, args));
        public static void LogWarning(object message) => Print("Warning: " + message);
        public static void LogError(object message) => Print("Error: " + message);
        public static void LogException(Exception e) =>
            Print(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version => "1.0.0";
        public static string identifier => "com.example.mergefarm";
        public static string productName => "MergeFarm";
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        public static int targetFrameRate { get; set; } = -1;
        public static string persistentDataPath => EngineLoop.DataFolder;
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL: " + url);
        public static void Quit() { PlayerPrefs.Save(); Environment.Exit(0); }
    }

    public static class Screen
    {
        static int[] size;
        static int[] Size => size ??= (Environment.GetEnvironmentVariable("GAME_SCREEN") ?? "720x1280").Split('x').Select(int.Parse).ToArray();
        public static int width => Size[0];
        public static int height => Size[1];
        public static void SetResolution(int width, int height, bool fullscreen) => size = new[] { width, height };
        public static Rect safeArea => new(0, 0, width, height);
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.GetEnvironmentVariable("GAME_DEVICE_ID") is { Length: > 0 } id ? id : "0123456789abcdef0123456789abcdef";
        public static string deviceModel => "Android Phone";
        public static string deviceName => "Android Phone";
    }
}
