// Stands in for UnityEngine.Animator and its data (RuntimeAnimatorController, AnimationClip, AnimationEvent, WrapMode): clips play in scaled time and send their events by SendMessage.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2 }

    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public sealed class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
        public AnimationEvent[] events = Array.Empty<AnimationEvent>();
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = Array.Empty<AnimationClip>();
    }

    public sealed class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        [NonSerialized] AnimationClip state;
        [NonSerialized] float time;
        [NonSerialized] bool fresh = true, hooked;
        [NonSerialized] int version;

        /// <summary>
        /// Takes the first clip as the starting state, while a Unity Animator starts in the default
        /// state of its controller's layer, which need not be the first clip.
        /// </summary>
        AnimationClip Current => state ??= runtimeAnimatorController?.animationClips.FirstOrDefault();

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            // Looks the state up by clip name, while in Unity state names belong to the
            // controller's states and can differ from their clips' names.
            var c = runtimeAnimatorController?.animationClips.FirstOrDefault(x => x.name == stateName);
            if (c == null) { Debug.LogWarning($"Animator.GotoState: State could not be found ({stateName})"); return; }
            if (c == Current && float.IsNegativeInfinity(normalizedTime)) return;
            state = c;
            time = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime * c.length;
            fresh = true;
            version++;
        }

        void OnEnable()
        {
            if (!hooked) { hooked = true; EngineLoop.OnFrame += Tick; }
        }

        void OnDisable()
        {
            if (hooked) { hooked = false; EngineLoop.OnFrame -= Tick; }
            state = null; time = 0; fresh = true; version++;
        }

        void Tick()
        {
            var c = Current;
            if (!isActiveAndEnabled || destroyed || c == null) return;
            float t0 = time, t1 = time + Time.deltaTime, len = c.length;
            bool incl = fresh;
            fresh = false;
            int v = version;
            for (int loops = 0; loops < 100; loops++)
            {
                bool loop = c.wrapMode == WrapMode.Loop && len > 0;
                float end = Math.Min(t1, len);
                if (t0 >= len && !incl && !loop) return;
                foreach (var e in c.events.ToArray())
                {
                    if (!(incl ? e.time >= t0 : e.time > t0) || e.time > end) continue;
                    if (!Lifecycle.Send(gameObject, e.functionName, _ => null))
                        Debug.LogError($"AnimationEvent '{e.functionName}' on animation '{c.name}' has no receiver!");
                    if (v != version || !isActiveAndEnabled || destroyed) return;
                }
                time = end;
                if (!loop || t1 < len) return;
                t1 -= len; t0 = 0; incl = true; time = 0;
            }
        }
    }
}
