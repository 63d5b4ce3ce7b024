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
        public float volume = 1;
        public bool mute, loop;
        [NonSerialized] float playedAt;
        [NonSerialized] bool playing;

        public bool isPlaying => playing && clip != null && (loop || Time.realtimeSinceStartup - playedAt < clip.length);

        // A muted source plays silently, so only audible sounds are printed.
        static void Out(AudioClip c, bool muted) { if (!muted) Console.Out.WriteLine("Audio: " + c.name); }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            playedAt = Time.realtimeSinceStartup;
            Out(clip, mute);
        }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) Out(clip, mute); }
        public void Stop() => playing = false;
        public void Pause() => playing = false;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new() { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) => new() { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Material(Shader shader) => this.shader = shader;
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) => this.name = name;
    }

    public sealed class TrailRenderer : Component
    {
        public Color startColor = Color.white, endColor = Color.white;
        public float widthMultiplier = 1, time = 5;
        public void Clear() { }
    }

    public sealed class Camera : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
