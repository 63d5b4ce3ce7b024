// Stands in for UnityEngine.GameObject, Component, Behaviour, SendMessage and the lifecycle messages (Awake, OnEnable, OnDisable).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new();
        [NonSerialized] internal bool activeSelfRaw = true;
        [NonSerialized] Transform tr;

        public GameObject(string name) : this(typeof(Transform), name) { }
        public GameObject(string name, params Type[] components) : this(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform), name)
        {
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(Type transformType, string name)
        {
            _name = name;
            tr = (Transform)Activator.CreateInstance(transformType, true);
            tr.go = this;
            components.Add(tr);
            Transform.roots.Add(tr);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfRaw;
        public bool activeInHierarchy => activeSelfRaw && (tr.parent is not { } p || p.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (activeSelfRaw == value || destroyed) return;
            activeSelfRaw = value;
            Lifecycle.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (t == typeof(RectTransform)) return tr as RectTransform ?? (tr = tr.ToRect());
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            components.Add(c);
            Lifecycle.Refresh(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
        public Component[] GetComponents(Type t) => components.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type t, bool includeInactive = false) => Collect(t, includeInactive, true).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Collect(typeof(T), includeInactive, false).Cast<T>().ToArray();
        public T GetComponentInParent<T>(bool includeInactive = false) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type t, bool includeInactive = false)
        {
            for (var p = tr; p != null; p = p.parent)
                if (includeInactive || p.gameObject.activeInHierarchy)
                    if (p.gameObject.GetComponent(t) is { } c) return c;
            return null;
        }

        List<Component> Collect(Type t, bool inactive, bool first)
        {
            var res = new List<Component>();
            if (inactive || activeInHierarchy) Walk(this, t, inactive, first, res);
            return res;
        }

        static void Walk(GameObject g, Type t, bool inactive, bool first, List<Component> res)
        {
            foreach (var c in g.components)
                if (t.IsInstanceOfType(c) && !c.destroyed) { res.Add(c); if (first) return; }
            foreach (var ch in g.tr.children)
            {
                if (first && res.Count > 0) return;
                if (inactive || ch.gameObject.activeSelfRaw) Walk(ch.gameObject, t, inactive, first, res);
            }
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);
        public void SendMessage(string methodName, object value)
        {
            // Unity sends no message to an inactive game object, but this stub calls the method on
            // each component that declares it, whether or not the object is active in the
            // hierarchy.
            if (!Lifecycle.Send(this, methodName, _ => value))
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            bool abs = name.StartsWith("/");
            var stack = new Stack<Transform>(Transform.roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (!t.gameObject.activeSelfRaw || t.gameObject.destroyed) continue;
                if (Matches(t, path, path.Length - 1, abs)) return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
            return null;
        }

        static bool Matches(Transform t, string[] path, int i, bool abs)
        {
            for (; i >= 0 && path[i].Length > 0; i--, t = t.parent)
                if (t == null || t.name != path[i]) return false;
            return !abs || t == null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool awoken, enabledCalled, started;

        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>(bool includeInactive = false) => go.GetComponentInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; if (go != null) Lifecycle.Refresh(this); }
        }
        public bool isActiveAndEnabled => m_Enabled && go != null && go.activeInHierarchy;
    }

    static class Lifecycle
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static MethodInfo[] Methods(Type t, string name)
        {
            if (cache.TryGetValue((t, name), out var ms)) return ms;
            for (var b = t; b != null && b != typeof(Object); b = b.BaseType)
            {
                ms = b.GetMethods(Flags).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToArray();
                if (ms.Length > 0) break;
            }
            return cache[(t, name)] = ms ?? Array.Empty<MethodInfo>();
        }

        internal static void Call(Component c, string msg)
        {
            foreach (var m in Methods(c.GetType(), msg))
                if (m.GetParameters().Length == 0) { Invoke(c, m, null); return; }
        }

        internal static void Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(target, args);
                if (r is System.Collections.IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException { InnerException: { } i } ? i : e); }
        }

        internal static bool Send(GameObject go, string name, Func<Type, object> arg)
        {
            bool any = false;
            foreach (var c in go.components.ToArray())
            {
                var ms = Methods(c.GetType(), name);
                if (ms.Length == 0 || c.destroyed) continue;
                any = true;
                var m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && arg(x.GetParameters()[0].ParameterType) is { } v && x.GetParameters()[0].ParameterType.IsInstanceOfType(v))
                    ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms[0];
                var ps = m.GetParameters();
                object a = ps.Length == 0 ? null : arg(ps[0].ParameterType);
                if (ps.Length == 1 && a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                Invoke(c, m, ps.Length == 0 ? null : new[] { a });
            }
            return any;
        }

        internal static void Refresh(Component c)
        {
            if (c.destroyed || c.go == null) return;
            bool active = c.go.activeInHierarchy;
            if (active && !c.awoken)
            {
                c.awoken = true;
                if (Methods(c.GetType(), "Start").Length + Methods(c.GetType(), "Update").Length + Methods(c.GetType(), "LateUpdate").Length > 0)
                    EngineLoop.behaviours.Add(c);
                Call(c, "Awake");
                active = !c.destroyed && c.go.activeInHierarchy;
            }
            bool want = active && (c is not Behaviour b || b.enabled);
            if (want && !c.enabledCalled) { c.enabledCalled = true; Call(c, "OnEnable"); }
            else if (!want && c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
            if (!active && c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (var c in go.components.ToArray()) Refresh(c);
            foreach (var ch in go.transform.children.ToArray())
                if (!ch.gameObject.destroyed) RefreshTree(ch.gameObject);
        }
    }
}
