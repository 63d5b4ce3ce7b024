// Stands in for Unity's asset and renderer holders (AudioClip, AudioSource, Sprite, Texture2D, Material, Shader, Font, TrailRenderer, Camera) and the SerializeField attribute.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new() { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0 };
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        // A muted source plays silently, so only audible sounds are printed.
        static void Out(AudioClip c, bool muted) { if (!muted) Console.Out.WriteLine("Audio: " + c.name); }

        public void Play() { if (clip != null) Out(clip, mute); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) Out(clip, mute); }
        /// <summary>
        /// Does nothing, while Unity's AudioSource stops the playing clip.
        /// </summary>
        public void Stop() { }
        public void Pause() { }
    }

    public sealed class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// Keeps only the rect and drops the texture and pivot, unlike Unity, which stores both on
        /// the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new() { rect = rect };
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) => new() { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { }
    }

    public sealed class Font : Object
    {
        public Font(string name) => this.name = name;
    }

    public sealed class TrailRenderer : Component
    {
        public Color startColor = Color.white, endColor = Color.white;
        public float widthMultiplier = 1;
        public void Clear() { }
    }

    public sealed class Camera : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
