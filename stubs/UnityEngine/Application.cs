// Stands in for UnityEngine.Debug, Application, Screen, SleepTimeout and SystemInfo on an Android phone.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Folds each message onto one line, where Unity's console keeps its line breaks.
        /// </summary>
        static void Print(object m) => Console.Out.WriteLine((m?.ToString() ?? "Null").Replace("\r", "").Replace('\n', ' '));
        public static void Log(object message) => Print(message);
        public static void LogWarning(object message) => Print("Warning: " + message);
        public static void LogError(object message) => Print("Error: " + message);
        public static void LogException(Exception e) =>
            Print(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { ChineseSimplified = 40 }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version => "1.0.0";
        public static string identifier => "com.example.mergefarm";
        public static string productName => "MergeFarm";
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        /// <summary>
        /// Drops the value, unlike Unity, which uses it to set the target frame rate.
        /// </summary>
        public static int targetFrameRate { set { } }
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL: " + url);
    }

    public static class Screen
    {
        static int[] size;
        static int[] Size => size ??= new[] { 720, 1280 };
        public static int width => Size[0];
        public static int height => Size[1];
        public static void SetResolution(int width, int height, bool fullscreen) => size = new[] { width, height };
        public static Rect safeArea => new(0, 0, width, height);
        public static int sleepTimeout { set { } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "Android Phone";
        public static string deviceName => "Android Phone";
    }
}
