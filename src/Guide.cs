using UnityEngine;

/// <summary>
/// One tutorial panel under GuideMgr. The finger points at target, and GuideMask lets taps through
/// only inside the circle of radius around it, in canvas coordinates.
/// </summary>
public class Guide : MonoBehaviour
{
    public GuideMgr.GuideStep step;
    public Transform target;
    public float radius = 100;

    /// <summary>
    /// The target's position on the canvas, or this panel's own when no target is set.
    /// </summary>
    public Vector2 center
    {
        get { return WordToCanvasPos((target ? target : transform).position); }
    }

    public static Vector2 WordToCanvasPos(Vector3 worldPoint)
    {
        return Utils.WorldToCanvasPos(worldPoint);
    }
}
