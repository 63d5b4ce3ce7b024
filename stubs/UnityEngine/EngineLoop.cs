// Stands in for Unity's player loop (internal host API) and UnityEngine.Time.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static event Action OnFrame;
        static string dataFolder;
        public static string DataFolder
        {
            get => dataFolder ??= Path.GetFullPath("data");
            set { PlayerPrefs.Flush(); dataFolder = value; PlayerPrefs.Reset(); }
        }

        internal static readonly List<Component> behaviours = new();
        internal static readonly List<Coroutine> coroutines = new();
        internal static readonly List<AsyncOperation> pendingOps = new();
        internal static readonly List<(Object obj, float at)> pendingDestroys = new();

        public static void Step(float dt)
        {
            // No upper limit applies to dt, unlike Unity, which caps deltaTime at
            // Time.maximumDeltaTime.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in behaviours.ToArray())
                    if (!b.started && b.enabledCalled && !b.destroyed)
                    {
                        b.started = again = true;
                        Lifecycle.Call(b, "Start");
                    }
            }
            Run("Update");
            pendingOps.RemoveAll(op => op.frame < Time.frameCount && op.Complete());
            foreach (var c in coroutines.ToArray()) c.Tick();
            coroutines.RemoveAll(c => c.done);
            if (OnFrame != null)
                foreach (Action a in OnFrame.GetInvocationList())
                    try { a(); } catch (Exception e) { Debug.LogException(e); }
            Run("LateUpdate");
            var due = pendingDestroys.FindAll(d => d.at <= Time.time);
            pendingDestroys.RemoveAll(d => d.at <= Time.time);
            foreach (var d in due) Object.DestroyImmediate(d.obj);
            behaviours.RemoveAll(b => b.destroyed);
            PlayerPrefs.Flush();
        }

        static void Run(string msg)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && b.enabledCalled && !b.destroyed) Lifecycle.Call(b, msg);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }
}
