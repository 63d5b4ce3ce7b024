// Stands in for DOTween (DG.Tweening): tweens and sequences advanced each frame by EngineLoop.OnFrame in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public enum Ease { Linear, OutQuad, InCubic, OutCubic }

    public abstract class Tween
    {
        public object id;
        internal float duration, elapsed;
        internal int loops = 1, loopsDone;
        internal Ease ease;
        internal AnimationCurve curve;
        internal TweenCallback onComplete;
        internal bool killed;
        internal Sequence parent;

        internal float Eased(float t)
        {
            if (curve != null) return curve.Evaluate(t);
            switch (ease)
            {
                case Ease.OutQuad: return t * (2 - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: t -= 1; return t * t * t + 1;
                default: return t;
            }
        }

        // Renders position p (0..duration) of the current loop.
        internal abstract void Goto(float p);
        internal virtual void Rewind() { }

        // Returns true when the last loop has ended.
        internal bool Advance(float dt)
        {
            elapsed += dt;
            while (!killed)
            {
                if (elapsed < duration) { Goto(elapsed); return false; }
                Goto(duration);
                if (killed) return false;
                if (loops >= 0 && ++loopsDone >= loops) return true;
                elapsed -= duration;
                Rewind();
                if (duration <= 0) return false;
            }
            return false;
        }

        internal static void Call(TweenCallback cb)
        {
            try { cb?.Invoke(); }
            catch (Exception e) { Debug.LogWarning("DOTween: an error inside a tween callback was taken care of: " + e); }
        }

        internal void Finish()
        {
            killed = true;
            Call(onComplete);
        }
    }

    public class Tweener : Tween
    {
        internal UnityEngine.Object target;
        internal Func<Action<float>> startup;
        Action<float> render;

        internal override void Goto(float p)
        {
            if (target is not null && target == null) { killed = true; return; }
            try
            {
                render ??= startup();
                render(duration > 0 ? Eased(p / duration) : 1);
            }
            catch (Exception) { killed = true; }
        }
    }

    public class Sequence : Tween
    {
        class Item { public float at; public Tween tween; public TweenCallback cb; public bool done; }
        readonly List<Item> items = new List<Item>();

        public Sequence Append(Tween t)
        {
            if (t == null) return this;
            t.parent = this;
            items.Add(new Item { at = duration, tween = t });
            duration += t.duration;
            return this;
        }

        public Sequence AppendCallback(TweenCallback cb)
        {
            items.Add(new Item { at = duration, cb = cb });
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        internal override void Goto(float p)
        {
            float q = duration > 0 ? duration * Eased(p / duration) : p;
            bool end = p >= duration;
            foreach (var it in items)
            {
                if (killed) return;
                if (it.done || (q < it.at && !end)) continue;
                if (it.cb != null) { it.done = true; Call(it.cb); continue; }
                var t = it.tween;
                bool last = end || q - it.at >= t.duration;
                if (!t.killed) t.Goto(last ? t.duration : q - it.at);
                if (last) { it.done = true; if (!t.killed) Call(t.onComplete); }
            }
        }

        internal override void Rewind()
        {
            foreach (var it in items) { it.done = false; it.tween?.Rewind(); }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static bool hooked;

        static T Add<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; EngineLoop.OnFrame += Tick; }
            active.Add(t);
            return t;
        }

        static void Tick()
        {
            float dt = Time.deltaTime;
            foreach (var t in active.ToArray())
                if (!t.killed && t.parent == null && t.Advance(dt)) t.Finish();
            active.RemoveAll(t => t.killed || t.parent != null);
        }

        internal static Tweener New(Func<Action<float>> startup, float duration, UnityEngine.Object target = null)
            => Add(new Tweener { startup = startup, duration = duration, target = target, ease = Ease.OutQuad });

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => New(() => { float a = getter(); return f => setter(a + (endValue - a) * f); }, duration);

        public static Sequence Sequence() => Add(new Sequence { ease = Ease.Linear });

        /// <summary>
        /// This matches tweens only by the value given to SetId. DOTween also matches the target a
        /// shortcut such as DOScale was started on, so there Kill(transform) stops that transform's
        /// tweens, but here it does not.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in active.ToArray())
                if (!t.killed && t.parent == null && Equals(t.id, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.curve = null; return t; }
        public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tween { t.curve = curve; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        // A null or nested tween is left alone; complete=true jumps to the end and calls OnComplete.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed || t.parent != null) return;
            if (complete) { t.Goto(t.duration); if (!t.killed) t.Finish(); }
            t.killed = true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => DOTween.New(() => { var a = target.localScale; return f => target.localScale = a + (endValue - a) * f; }, duration, target);
    }
}
