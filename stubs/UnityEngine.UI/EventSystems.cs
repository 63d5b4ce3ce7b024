// Stands in for UnityEngine.EventSystems: EventSystem, event data, handler interfaces, ExecuteEvents, EventTrigger; InputSim (host API) plays the input module.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> all = new List<EventSystem>();
        public static EventSystem current => all.Count > 0 ? all[0] : null;
        public int pixelDragThreshold = 10;

        protected override void OnEnable() => all.Add(this);
        protected override void OnDisable() => all.Remove(this);

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            GraphicRaycaster.RaycastAll(eventData.position, raycastResults);
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position, pressPosition, delta;
        public GameObject pointerPress, pointerDrag;
        public RaycastResult pointerCurrentRaycast;
        public bool eligibleForClick, dragging;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, d) => h.OnPointerClick((PointerEventData)d);
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, d) => h.OnBeginDrag((PointerEventData)d);
        public static readonly EventFunction<IDragHandler> dragHandler = (h, d) => h.OnDrag((PointerEventData)d);
        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, d) => h.OnEndDrag((PointerEventData)d);

        static List<T> Handlers<T>(GameObject go)
        {
            var list = new List<T>();
            if (go != null)
                foreach (var c in go.GetComponents<Component>())
                    if (c is T h && (c is not Behaviour b || b.isActiveAndEnabled)) list.Add(h);
            return list;
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var hs = Handlers<T>(target);
            foreach (var h in hs)
                try { functor(h, eventData); } catch (Exception e) { Debug.LogException(e); }
            return hs.Count > 0;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }
    }

    /// <summary>
    /// Only six of Unity's trigger types exist here, with Unity's numbers. Enter, exit, drop,
    /// scroll, select and the rest are absent.
    /// </summary>
    public enum EventTriggerType { PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, BeginDrag = 13, EndDrag = 14 }

    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        void Run(EventTriggerType id, BaseEventData data)
        {
            foreach (var e in triggers.ToArray())
                if (e.eventID == id) e.callback?.Invoke(data);
        }
        public virtual void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Run(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Run(EventTriggerType.PointerClick, eventData);
        public virtual void OnBeginDrag(PointerEventData eventData) => Run(EventTriggerType.BeginDrag, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Run(EventTriggerType.Drag, eventData);
        public virtual void OnEndDrag(PointerEventData eventData) => Run(EventTriggerType.EndDrag, eventData);
    }

    // Host API: one pointer (touch 0 / left button), delivered as Unity's input module does.
    public static class InputSim
    {
        internal static bool pressed, down, up;
        internal static Vector2 position;
        static PointerEventData data;

        static InputSim() => EngineLoop.OnFrame += () => down = up = false;

        static GameObject Raycast(PointerEventData d)
        {
            var hits = new List<RaycastResult>();
            EventSystem.current.RaycastAll(d, hits);
            d.pointerCurrentRaycast = hits.Count > 0 ? hits[0] : default;
            return d.pointerCurrentRaycast.gameObject;
        }

        public static void Down(Vector2 screen)
        {
            if (pressed) Up(position);
            pressed = down = true;
            position = screen;
            data = null;
            if (EventSystem.current == null) return;
            var d = data = new PointerEventData(EventSystem.current) { position = screen, pressPosition = screen, eligibleForClick = true };
            var go = Raycast(d);
            // On press, Unity's input module also changes the selected object and counts clicks.
            // Neither happens here.
            d.pointerPress = ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            // Unity's input module also sends initializePotentialDrag to this object on press.
            // That event does not exist here.
            d.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
        }

        /// <summary>
        /// No pointer enter or exit events are sent as the pointer moves, unlike Unity's input
        /// module.
        /// </summary>
        public static void Move(Vector2 screen)
        {
            position = screen;
            var d = data;
            if (!pressed || d == null || EventSystem.current == null) return;
            d.delta = screen - d.position;
            d.position = screen;
            Raycast(d);
            if (d.pointerDrag == null) return;
            float th = EventSystem.current.pixelDragThreshold;
            if (!d.dragging && (screen - d.pressPosition).sqrMagnitude >= th * th)
            {
                ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.beginDragHandler);
                d.dragging = true;
            }
            if (!d.dragging) return;
            if (d.pointerPress != d.pointerDrag)
            {
                ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerUpHandler);
                d.eligibleForClick = false;
                d.pointerPress = null;
            }
            ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.dragHandler);
        }

        public static void Up(Vector2 screen)
        {
            if (!pressed) return;
            pressed = false;
            up = true;
            position = screen;
            var d = data;
            data = null;
            if (d == null || EventSystem.current == null) return;
            d.delta = screen - d.position;
            d.position = screen;
            var go = Raycast(d);
            ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerUpHandler);
            // Here, a drag that began on the pressed object itself blocks the click. Unity's input
            // module still clicks in that case when the release lands on the same click handler,
            // and it sends a drop event only when no click fires. No drop event is sent here.
            if (d.eligibleForClick && !d.dragging && d.pointerPress != null && d.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(go))
                ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerClickHandler);
            d.eligibleForClick = false;
            d.pointerPress = null;
            if (d.pointerDrag != null && d.dragging) ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.endDragHandler);
            d.dragging = false;
            d.pointerDrag = null;
        }
    }
}
