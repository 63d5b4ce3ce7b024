// Stands in for the Java library classes the bridge hands around: java.lang.Runnable, java.util.HashMap/ArrayList, org.json.JSONObject; J is the stand-ins' own helper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Jvm
{
    internal static class J
    {
        internal static void On(AndroidJavaProxy proxy, string method, params object[] args) => proxy?.Invoke(method, args);

        internal static string Env(string name, string def) => Environment.GetEnvironmentVariable(name) is { Length: > 0 } v ? v : def;

        internal static void Log(string tag, params object[] args) =>
            Console.WriteLine(tag + ": " + string.Join(" ", args.Select(a => a switch { null => "null", bool b => b ? "true" : "false", _ => a.ToString() })));
    }
}

namespace Jvm.java.lang
{
    internal interface Runnable { }
}

namespace Jvm.java.util
{
    internal class HashMap
    {
        /// <summary>
        /// A null key makes put and get throw ArgumentNullException here, while java.util.HashMap
        /// stores and finds one null key.
        /// </summary>
        internal readonly Dictionary<object, object> map = new();

        public object put(object key, object value)
        {
            map.TryGetValue(key, out var old);
            map[key] = value;
            return old;
        }

        public object get(object key) => map.GetValueOrDefault(key);
        public int size() => map.Count;
    }

    internal class ArrayList
    {
        private readonly List<object> list = new();

        public bool add(object o)
        {
            list.Add(o);
            return true;
        }

        /// <summary>
        /// A bad index throws ArgumentOutOfRangeException here instead of Java's
        /// IndexOutOfBoundsException.
        /// </summary>
        public object get(int index) => list[index];
        public int size() => list.Count;
    }
}

namespace Jvm.org.json
{
    internal class JSONObject
    {
        private static readonly JsonSerializerOptions Options = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        internal readonly JsonObject node;

        public JSONObject(string json)
        {
            try { node = JsonNode.Parse(json).AsObject(); }
            catch (Exception e) { throw new AndroidJavaException("org.json.JSONException: " + e.Message, null); }
        }

        public string toString() => node.ToJsonString(Options);
        public override string ToString() => toString();
    }
}
