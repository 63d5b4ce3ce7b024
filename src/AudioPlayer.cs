/*
 * Plays all game audio through one scene instance, reached by static methods through inst, which
 * Awake sets. The instance has three AudioSources: one for music, one for one-shot sounds and one
 * for a looping drone channel. Mute flags are restored in Awake and saved to PlayerPrefs whenever
 * they change. Start loads the BGM asynchronously and plays it, then loads "audio". Until that
 * second load completes, PlaySound and PlayDrone play nothing and return null. Completion
 * callbacks run as coroutines hosted on UIHome.inst, so that object must exist.
 */
using UnityEngine;
using System.Collections;

public class AudioPlayer : MonoBehaviour
{
    public AudioClip bgm;

    private static AudioPlayer inst;

    private AudioSource sourceMusic;

    private AudioSource sourceSound;

    private AudioSource sourceDrone;

    private static bool _muteSound;
    private static bool _muteMusic;
    private bool _allLoaded;

    void Awake()
    {
        inst = this;
        // The object needs at least three AudioSources, taken in the order GetComponents returns
        // them: music, sound, drone. With fewer, the indexing throws.
        var sources = gameObject.GetComponents<AudioSource>();
        sourceMusic = sources[0];
        sourceSound = sources[1];
        sourceDrone = sources[2];
        Init();
    }

    /// <summary>
    /// Reads inst, so it only works after Awake has assigned it. Any stored value above zero counts
    /// as muted, and a missing key counts as unmuted.
    /// </summary>
    private static void Init()
    {
        _muteSound = PlayerPrefs.GetInt("mute_sd", 0) > 0;
        _muteMusic = PlayerPrefs.GetInt("mute_mc", 0) > 0;
        inst.sourceMusic.mute = _muteMusic;
        inst.sourceSound.mute = inst.sourceDrone.mute = _muteSound;
    }

    public static void Pause()
    {
        inst.sourceMusic.Pause();
        inst.sourceDrone.Pause();
    }

    /// <summary>
    /// Only the music source restarts here. The drone paused by Pause stays paused.
    /// </summary>
    public static void Resume()
    {
        inst.sourceMusic.Play();
    }

    public static bool muteSound {
        get {
            return _muteSound;
        }
        set {
            _muteSound = value;
            inst.sourceSound.mute = inst.sourceDrone.mute = value;
            PlayerPrefs.SetInt("mute_sd", _muteSound ? 1 : 0);
        }
    }

    public static bool muteMusic {
        get {
            return _muteMusic;
        }
        set {
            _muteMusic = value;
            inst.sourceMusic.mute = value;
            PlayerPrefs.SetInt("mute_mc", _muteMusic ? 1 : 0);
        }
    }

    void Start()
    {
        StartCoroutine(LoadAudioClips());
	}

    IEnumerator LoadAudioClips()
    {
        yield return Resources.LoadAsync("audio/BGM");
        PlayBGM();
        yield return Resources.LoadAsync("audio");
        // Sound effects and the drone stay disabled until this flag is set.
        _allLoaded = true;
    }

    public static void PlayBGM()
    {
        inst.sourceMusic.clip = Resources.Load<AudioClip>("audio/BGM");
        inst.sourceMusic.Play();
    }

    /// <summary>
    /// The callback fires clip.length seconds after playback starts. When nothing plays, null is
    /// returned and the callback is never called.
    /// </summary>
    public static AudioClip PlaySound(string name, float volume = 1, AudioCallBack callback = null)
    {
        if (inst._allLoaded) {
            var clip = Resources.Load<AudioClip>("audio/" + name);
            inst.sourceSound.PlayOneShot(clip, volume);
            if (callback != null) {
                UIHome.inst.StartCoroutine(DelayedCallback(clip.length, callback));
            }
            return clip;
        } else {
            return null;
        }
    }

    /// <summary>
    /// The drone source has a single clip, so each call replaces whatever drone was playing.
    /// </summary>
    public static AudioClip PlayDrone(string name, AudioCallBack callback=null)
    {
        if (inst._allLoaded)
        {
            var clip = Resources.Load<AudioClip>("audio/" + name);
            inst.sourceDrone.clip = clip;
            inst.sourceDrone.Play();
            if (callback != null) {
                UIHome.inst.StartCoroutine(DelayedCallback(clip.length, callback));
            }
            return clip;
        }
        return null;
    }

    /// <summary>
    /// The clip argument only becomes the source's clip, and Stop then halts the source as a whole.
    /// </summary>
    public static void StopSound(AudioClip clip)
    {
        inst.sourceSound.clip = clip;
        inst.sourceSound.Stop();
    }

    public static void StopDrone(AudioClip clip)
    {
        inst.sourceDrone.clip = clip;
        inst.sourceDrone.Stop();
    }

    static IEnumerator DelayedCallback(float time, AudioCallBack callback)
    {
        // WaitForSeconds uses scaled time, so changing Time.timeScale stretches or shortens the
        // delay before the callback.
        yield return new WaitForSeconds(time);
        callback();
    }

    public static void Click()
    {
        PlaySound("click");
    }
}
