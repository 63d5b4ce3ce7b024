using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Shared helpers. Canvas coordinates are the local coordinates of the game's Canvas, the same
/// space as Game.heroSlotsList and the anchoredPosition of nodes on full-screen layers.
/// </summary>
public static class Utils
{
    /// <summary>
    /// Writes the arguments as one line, separated by spaces.
    /// </summary>
    public static void Log(params object[] args)
    {
        Debug.Log(string.Join(" ", args));
    }

    public static string GetRandomNickname()
    {
        return "Player" + Random.Range(10000, 100000);
    }

    /// <summary>
    /// One random item; also takes the items themselves, e.g. RandomInList("success2").
    /// </summary>
    public static T RandomInList<T>(params IList<T> list)
    {
        return list[Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Seconds as "mm:ss", e.g. 65 gives "01:05".
    /// </summary>
    public static string FormatMS(int seconds)
    {
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 bytes.
    /// </summary>
    public static string MD5Encrypt(string s)
    {
        var sb = new StringBuilder();
        foreach (var b in MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)))
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }

    public static long NowSeconds()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// a mod n in [0, n), also for negative a; e.g. (-1, 6) gives 5.
    /// </summary>
    public static int ModPositive(int a, int n)
    {
        return (a % n + n) % n;
    }

    public static void Shuffle<T>(IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            var t = list[i];
            list[i] = list[j];
            list[j] = t;
        }
    }

    public static List<R> Map<T, R>(this IList<T> list, Func<T, int, IList<T>, R> f)
    {
        var ret = new List<R>(list.Count);
        for (int i = 0; i < list.Count; i++) ret.Add(f(list[i], i, list));
        return ret;
    }

    public static void Foreach<T>(this IList<T> list, Action<T, int, IList<T>> f)
    {
        for (int i = 0; i < list.Count; i++) f(list[i], i, list);
    }

    /// <summary>
    /// True as soon as f is true for one item.
    /// </summary>
    public static bool Some<T>(this IList<T> list, Func<T, int, IList<T>, bool> f)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (f(list[i], i, list)) return true;
        }
        return false;
    }

    /// <summary>
    /// Restarts the animator's first clip and calls back when its OnAnimationOver event arrives.
    /// A disabled animator stays disabled until its owner enables it.
    /// </summary>
    public static void PlayAnimation(Animator animator, Action callback)
    {
        var handler = animator.GetComponent<AnimationEventHandler>();
        if (!handler) handler = animator.gameObject.AddComponent<AnimationEventHandler>();
        handler.animationOverEvent = callback;
        var clips = animator.runtimeAnimatorController.animationClips;
        if (clips.Length > 0) animator.Play(clips[0].name, 0, 0);
    }

    /// <summary>
    /// Tints every armature display under t black, leaving a silhouette.
    /// </summary>
    public static void BlackArmature(Transform t)
    {
        foreach (var display in t.GetComponentsInChildren<DragonBones.UnityUGUIDisplay>(true))
        {
            display.color = Color.black;
        }
    }

    /// <summary>
    /// The Canvas is Screen Space Overlay, so its world space is screen pixels.
    /// </summary>
    public static Vector2 ScreenPositionToCanvas(Vector2 screenPoint)
    {
        return WorldToCanvasPos(screenPoint);
    }

    /// <summary>
    /// Canvas units per screen pixel.
    /// </summary>
    public static float ScreenToCanvasScaler()
    {
        return Constant.UIScale;
    }

    public static Vector2 WorldToCanvasPos(Vector3 worldPoint)
    {
        return UIHome.inst.canvas.transform.InverseTransformPoint(worldPoint);
    }

    /// <summary>
    /// The object's path from the root, e.g. "Canvas/UIHome/lblCoins".
    /// </summary>
    public static string TraceGameObjectHierarchy(Transform t)
    {
        var path = t.name;
        while ((t = t.parent) != null) path = t.name + "/" + path;
        return path;
    }

    public static void runDelay(float seconds, Action action)
    {
        UtilComponent.SetTimeout(seconds, action);
    }
}
