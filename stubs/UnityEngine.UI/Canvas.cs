// Stands in for UnityEngine.Canvas, CanvasGroup and RectTransformUtility (overlay canvases: world space is screen pixels).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;

        internal Canvas parentCanvas
        {
            get
            {
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() is { enabled: true } c) return c;
                return null;
            }
        }
        public bool isRootCanvas => parentCanvas == null;
        // The canvas whose sortingOrder places this one: itself when root or overriding, else its parent's.
        internal Canvas sortingCanvas => isRootCanvas || overrideSorting ? this : parentCanvas.sortingCanvas;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// cam is ignored, so every rect is treated as lying on an overlay canvas. Unity projects
        /// through the camera when one is passed.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return !float.IsNaN(localPoint.x) && !float.IsNaN(localPoint.y);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null) =>
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var p) && rect.rect.Contains(p);
    }
}
