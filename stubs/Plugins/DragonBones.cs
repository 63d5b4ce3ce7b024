// Stands in for the DragonBones Unity runtime: armatures play the animations their prefab lists and send the frame events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    [Serializable]
    public class ArmatureFrameEvent
    {
        public float time;
        public string name;
    }

    [Serializable]
    public class ArmatureAnimation
    {
        public string name;
        public float duration;
        public List<ArmatureFrameEvent> frameEvents = new List<ArmatureFrameEvent>();
    }

    public class EventObject
    {
        /// <summary>
        /// This is the only event type that is ever dispatched here. The DragonBones runtime also
        /// sends start, loop-complete and complete events.
        /// </summary>
        public const string FRAME_EVENT = "frameEvent";
        public string name;
    }

    public class Animation
    {
        public float timeScale = 1;
        readonly UnityArmatureComponent owner;
        ArmatureAnimation clip;
        float time;
        int playTimes, played, version;
        internal Animation(UnityArmatureComponent owner) { this.owner = owner; }

        public bool isPlaying => clip != null && (playTimes <= 0 || played < playTimes);

        // playTimes: 0 loops for ever, -1 is the animation's default (a loop), n plays n times.
        public void Play(string animationName, int playTimes = -1)
        {
            // A null or empty name here only logs the missing-animation warning. The DragonBones
            // runtime instead resumes or replays the last animation, or plays the default one.
            var a = owner.animations.Find(x => x.name == animationName);
            if (a == null) { Debug.LogWarning("DragonBones: non-existent animation " + animationName); return; }
            clip = a; time = 0; played = 0; version++;
            this.playTimes = playTimes;
        }

        internal void Advance(float dt)
        {
            if (!isPlaying || dt <= 0) return;
            int v = version;
            float t = time + dt;
            while (true)
            {
                bool end = t >= clip.duration;
                foreach (var e in clip.frameEvents.ToArray())
                {
                    if (e.time < time || (!end && e.time >= t)) continue;
                    owner.Dispatch(EventObject.FRAME_EVENT, e.name);
                    if (v != version || !owner) return;
                }
                if (!end) { time = t; return; }
                t -= clip.duration; time = 0;
                if (playTimes > 0 && ++played >= playTimes) { time = clip.duration; return; }
                if (clip.duration <= 0) return;
            }
        }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        public List<ArmatureAnimation> animations = new List<ArmatureAnimation>();
        [NonSerialized] Animation _animation;
        [NonSerialized] Dictionary<string, ListenerDelegate<EventObject>> _listeners;

        public Animation animation => _animation ??= new Animation(this);

        public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            _listeners ??= new Dictionary<string, ListenerDelegate<EventObject>>();
            _listeners.TryGetValue(type, out var d);
            _listeners[type] = d + listener;
        }

        public void RemoveEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            if (_listeners != null && _listeners.TryGetValue(type, out var d)) _listeners[type] = d - listener;
        }

        internal void Dispatch(string type, string name)
        {
            if (_listeners != null && _listeners.TryGetValue(type, out var d) && d != null)
                d(type, new EventObject { name = name });
        }

        void Update() => _animation?.Advance(Time.deltaTime * _animation.timeScale);
    }

    public class UnityUGUIDisplay : MonoBehaviour
    {
        public Material material;
        public Color color = Color.white;
    }
}
