// Stands in for UnityEngine.Resources: assets the host registers by path (or its Fallback placeholders); LoadAsync completes on the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, List<Object>> assets = new();
        public static Func<string, Type, Object> Fallback;

        public static void Register(string path, Object asset)
        {
            if (!assets.TryGetValue(path, out var l)) assets[path] = l = new List<Object>();
            l.Insert(0, asset);
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (assets.TryGetValue(path, out var l))
                foreach (var a in l) if (systemTypeInstance.IsInstanceOfType(a) && a) return a;
            var f = Fallback?.Invoke(path, systemTypeInstance);
            if (f != null && systemTypeInstance.IsInstanceOfType(f)) { Register(path, f); return f; }
            return null;
        }

        /// <summary>
        /// The path and type are ignored here. Unity's LoadAsync loads the asset found at that
        /// path.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest();
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest();
    }
}
