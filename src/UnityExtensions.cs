/*
 * Every position setter ends in SetPositionXY(x, y), and the one-axis setters first read the other
 * axis through GetPosition, which uses the same space, so moving along x keeps y. ResetPosition
 * therefore zeroes anchoredPosition on UI objects. The scale helpers change localScale only, and
 * the rest destroy or detach objects and swap list items.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shorthands on transforms. Positions are anchoredPosition on a RectTransform and localPosition
/// otherwise.
/// </summary>
public static class UnityExtensions
{
    public static RectTransform GetRectTransform(this GameObject go)
    {
        // Null when the object has a plain Transform.
        return go.transform as RectTransform;
    }

    public static RectTransform GetRectTransform(this Component c)
    {
        return c.transform as RectTransform;
    }

    public static void SetScale(this Transform t, float s)
    {
        t.localScale = new Vector3(s, s, s);
    }

    public static void SetScaleY(this Transform t, float y)
    {
        var s = t.localScale;
        t.localScale = new Vector3(s.x, y, s.z);
    }

    public static void MultScale(this Transform t, float m)
    {
        // Scales all three axes, e.g. (1, 2, 1) times 0.5 gives (0.5, 1, 0.5).
        t.localScale = t.localScale * m;
    }

    public static void ResetPosition(this Transform t)
    {
        t.SetPositionXY(0, 0);
    }

    public static void SetPositionX(this Transform t, float x)
    {
        t.SetPositionXY(x, GetPosition(t).y);
    }

    public static void SetPositionY(this Transform t, float y)
    {
        t.SetPositionXY(GetPosition(t).x, y);
    }

    public static void SetPositionXY(this Transform t, Vector2 p)
    {
        t.SetPositionXY(p.x, p.y);
    }

    public static void SetPositionXY(this Transform t, float x, float y)
    {
        var rt = t as RectTransform;
        // Off the UI path, z is kept from the current localPosition.
        if (rt) rt.anchoredPosition = new Vector2(x, y);
        else t.localPosition = new Vector3(x, y, t.localPosition.z);
    }

    private static Vector2 GetPosition(Transform t)
    {
        var rt = t as RectTransform;
        return rt ? rt.anchoredPosition : (Vector2)t.localPosition;
    }

    public static void SetRotationZ(this Transform t, float z)
    {
        var e = t.localEulerAngles;
        t.localEulerAngles = new Vector3(e.x, e.y, z);
    }

    /// <summary>
    /// Destroys every child; they go at the end of the frame.
    /// </summary>
    public static void RemoveAllChildren(this Transform t)
    {
        foreach (Transform child in t)
        {
            // Destroy only marks the child, so the loop over the children isn't disturbed.
            Object.Destroy(child.gameObject);
        }
    }

    public static void RemoveFromParent(this GameObject go, bool destroy)
    {
        // Detaching first takes the object out of its parent's children at once, although Destroy
        // waits until the frame ends.
        go.transform.SetParent(null);
        if (destroy) Object.Destroy(go);
    }

    public static void swap<T>(this List<T> list, int i, int j)
    {
        // Throws if i or j is out of range; when i equals j the list is left unchanged.
        var t = list[i];
        list[i] = list[j];
        list[j] = t;
    }
}
