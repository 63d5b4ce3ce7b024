using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for callers without a MonoBehaviour of their own; its object is made on first
/// use and kept across scenes.
/// </summary>
public class UtilComponent : MonoBehaviour
{
    private static UtilComponent _inst;

    private static UtilComponent inst
    {
        get
        {
            if (!_inst)
            {
                var go = new GameObject("UtilComponent");
                DontDestroyOnLoad(go);
                _inst = go.AddComponent<UtilComponent>();
            }
            return _inst;
        }
    }

    public static void LoadResource<T>(string path, Action<T> callback) where T : UnityEngine.Object
    {
        inst.StartCoroutine(_LoadResource(path, callback));
    }

    /// <summary>
    /// Waits for the async load, then takes the loaded asset through the synchronous Load.
    /// </summary>
    public static IEnumerator _LoadResource<T>(string path, Action<T> callback) where T : UnityEngine.Object
    {
        yield return Resources.LoadAsync<T>(path);
        callback(Resources.Load<T>(path));
    }

    /// <summary>
    /// Calls action after the given seconds of scaled time.
    /// </summary>
    public static void SetTimeout(float seconds, Action action)
    {
        inst.StartCoroutine(Delay(seconds, action));
    }

    private static IEnumerator Delay(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }
}
