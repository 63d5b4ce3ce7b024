using UnityEngine;

public class IPXAdjust : MonoBehaviour
{
    public bool revert;
    /// <summary>
    /// Only stretched-width rects are adjusted; offsets of 44 top and 24 bottom push the rect
    /// inside the notch area, or outside it when revert is set. Start, as UIBase sets revert
    /// after AddComponent has already run Awake.
    /// </summary>
    void Start()
    {
        if (Native.HasNotch())
        {
            if (revert)
            {
                var rt = transform as RectTransform;
                if (rt.anchorMax.x != rt.anchorMin.x)
                {
                    rt.offsetMax = new Vector2(0, 44);
                    rt.offsetMin = new Vector2(0, -24);
                }
            }
            else
            {
                var rt = transform as RectTransform;
                if (rt.anchorMax.x != rt.anchorMin.x)
                {
                    rt.offsetMax = new Vector2(0, -44);
                    rt.offsetMin = new Vector2(0, 24);
                }
            }
        }
    }

}
