// Stands in for UnityEngine.UI: Graphic, Image, Text, Selectable, Button, Scrollbar, ScrollRect, CanvasScaler, GraphicRaycaster, RectMask2D.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        /// <summary>
        /// Sizes the rect to the sprite's rect in pixels as it is, unlike Unity's Image, which
        /// divides that size by its pixels-per-unit ratio, so the two agree only when that ratio is
        /// 1.
        /// </summary>
        public void SetNativeSize()
        {
            if (sprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";
        public string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font;
    }

    // Clips raycasts to its rect (a scroll view's viewport).
    public class RectMask2D : UIBehaviour { }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        /// <summary>
        /// Checks every ancestor's CanvasGroup up to the scene root, while Unity's Selectable stops
        /// the walk at a group that has ignoreParentGroups set.
        /// </summary>
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is { enabled: true, interactable: false }) return false;
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// Any pointer button triggers onClick here, unlike Unity's Button, which invokes it only
        /// for the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class Scrollbar : Selectable
    {
        /// <summary>
        /// Stores any value, while Unity's Scrollbar clamps size to the range 0 to 1.
        /// </summary>
        public float size { get; set; }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content, viewport;
        public bool horizontal = true;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        [NonSerialized] bool dragging;
        [NonSerialized] Vector2 cursorStart, contentStart, prevPosition;

        RectTransform View => viewport != null ? viewport : (RectTransform)transform;
        static float A(Vector2 v, int axis) => axis == 0 ? v.x : v.y;

        // The view rect and the content's bounds, both in the view's local space.
        void Bounds(out Rect view, out Vector2 min, out Vector2 size)
        {
            var v = View;
            view = v.rect;
            var r = content.rect;
            Vector2 a = v.InverseTransformPoint(content.TransformPoint(r.min)), b = v.InverseTransformPoint(content.TransformPoint(r.max));
            min = Vector2.Min(a, b);
            size = Vector2.Max(a, b) - min;
        }

        // Moves the content by d along an axis of the view's local space.
        void Shift(int axis, float d)
        {
            var v = View;
            var p = content.parent;
            var step = axis == 0 ? new Vector3(d, 0, 0) : new Vector3(0, d, 0);
            Vector2 delta = p.InverseTransformPoint(v.TransformPoint(step)) - p.InverseTransformPoint(v.TransformPoint(Vector3.zero));
            content.anchoredPosition += delta;
        }

        float GetNormalized(int axis)
        {
            Bounds(out var view, out var min, out var size);
            float hidden = A(size, axis) - A(view.size, axis);
            if (hidden <= 0) return A(view.min, axis) > A(min, axis) ? 1 : 0;
            return (A(view.min, axis) - A(min, axis)) / hidden;
        }

        void SetNormalized(float value, int axis)
        {
            Bounds(out var view, out var min, out var size);
            float hidden = A(size, axis) - A(view.size, axis);
            Shift(axis, A(view.min, axis) - value * hidden - A(min, axis));
        }

        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }
        public Vector2 normalizedPosition => new Vector2(GetNormalized(0), GetNormalized(1));

        protected override void OnEnable()
        {
            if (content != null) prevPosition = content.anchoredPosition;
        }

        protected override void OnDisable() => dragging = false;

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive() || content == null) return;
            dragging = RectTransformUtility.ScreenPointToLocalPointInRectangle(View, eventData.pressPosition, null, out cursorStart);
            contentStart = content.anchoredPosition;
        }

        /// <summary>
        /// The content follows the pointer directly, with no elastic overshoot and no inertia after
        /// release, unlike Unity's ScrollRect, whose default movement is elastic with inertia.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!dragging || !IsActive() || !RectTransformUtility.ScreenPointToLocalPointInRectangle(View, eventData.position, null, out var cursor)) return;
            var d = cursor - cursorStart;
            content.anchoredPosition = contentStart;
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 && !horizontal) continue;
                Bounds(out var view, out var min, out var size);
                // Clamped: the content keeps covering the view.
                float lo = A(view.max, axis) - A(min, axis) - A(size, axis), hi = A(view.min, axis) - A(min, axis);
                if (lo <= hi) Shift(axis, Math.Clamp(A(d, axis), lo, hi));
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData) => dragging = false;

        /// <summary>
        /// Fires only when the content's anchored position changes, while Unity's ScrollRect also
        /// fires when the content or view bounds change.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (content == null || content.anchoredPosition == prevPosition) return;
            prevPosition = content.anchoredPosition;
            onValueChanged.Invoke(normalizedPosition);
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize }
        ScaleMode m_UiScaleMode;
        Vector2 m_ReferenceResolution = new Vector2(800, 600);
        float m_MatchWidthOrHeight;
        public ScaleMode uiScaleMode { set { m_UiScaleMode = value; Handle(); } }
        public Vector2 referenceResolution { set { m_ReferenceResolution = value; Handle(); } }
        public float matchWidthOrHeight { set { m_MatchWidthOrHeight = value; Handle(); } }

        protected override void OnEnable() => Handle();
        protected virtual void Update() => Handle();

        // Sizes a root overlay canvas to the screen: world space is screen pixels.
        void Handle()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas || !(transform is RectTransform rt)) return;
            float w = Screen.width, h = Screen.height, s = 1;
            if (m_UiScaleMode == ScaleMode.ScaleWithScreenSize)
            {
                float sw = w / m_ReferenceResolution.x, sh = h / m_ReferenceResolution.y;
                s = MathF.Pow(2, MathF.Log2(sw) + (MathF.Log2(sh) - MathF.Log2(sw)) * m_MatchWidthOrHeight);
            }
            rt.sizeDelta = new Vector2(w / s, h / s);
            rt.localScale = new Vector3(s, s, s);
            rt.position = new Vector3(w / 2, h / 2, 0);
        }
    }

    public class GraphicRaycaster : UIBehaviour
    {
        static readonly List<GraphicRaycaster> all = new List<GraphicRaycaster>();
        protected override void OnEnable() => all.Add(this);
        protected override void OnDisable() => all.Remove(this);

        // Every raycast-target graphic under the point, topmost first: by sorting canvas (sortingOrder, then
        // hierarchy order), then draw order (depth-first; later siblings on top).
        internal static void RaycastAll(Vector2 point, List<RaycastResult> results)
        {
            var hits = new List<(Graphic g, int order, int[] canvasPath, int[] path)>();
            foreach (var r in all.ToArray())
            {
                var c = r.GetComponent<Canvas>();
                if (!r.isActiveAndEnabled || c == null || !c.enabled) continue;
                var sc = c.sortingCanvas;
                var cp = Path(sc.transform);
                Collect(c.transform, true, point, g => hits.Add((g, sc.sortingOrder, cp, Path(g.transform))));
            }
            hits.Sort((a, b) => a.order != b.order ? b.order.CompareTo(a.order)
                : Compare(b.canvasPath, a.canvasPath) is var k && k != 0 ? k : Compare(b.path, a.path));
            foreach (var h in hits) results.Add(new RaycastResult { gameObject = h.g.gameObject });
        }

        static void Collect(Transform t, bool isRoot, Vector2 point, Action<Graphic> hit)
        {
            if (!isRoot && t.GetComponent<Canvas>() is { enabled: true }) return;
            var g = t.GetComponent<Graphic>();
            if (g != null && g.enabled && g.raycastTarget && g.rectTransform != null
                && RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, point) && Passes(t, point)) hit(g);
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).gameObject.activeSelf) Collect(t.GetChild(i), false, point, hit);
        }

        // CanvasGroups with blocksRaycasts off hide their subtree; RectMask2D clips it.
        static bool Passes(Transform t, Vector2 point)
        {
            // Does not stop at a CanvasGroup that has ignoreParentGroups set, which ends the group
            // check in Unity's Graphic raycast.
            for (; t != null; t = t.parent)
            {
                if (t.GetComponent<CanvasGroup>() is { enabled: true, blocksRaycasts: false }) return false;
                if (t.GetComponent<RectMask2D>() is { enabled: true } && !RectTransformUtility.RectangleContainsScreenPoint((RectTransform)t, point)) return false;
            }
            return true;
        }

        static int[] Path(Transform t)
        {
            var p = new List<int>();
            for (; t != null; t = t.parent) p.Insert(0, t.GetSiblingIndex());
            return p.ToArray();
        }

        static int Compare(int[] a, int[] b)
        {
            for (int i = 0; i < a.Length && i < b.Length; i++)
                if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Length.CompareTo(b.Length);
        }
    }
}
