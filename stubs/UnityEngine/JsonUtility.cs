// Stands in for UnityEngine.JsonUtility: serialized fields of [Serializable] classes, lists, arrays, enums as numbers, ISerializationCallbackReceiver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj, 0);
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            // T is built whether or not it derives from Object, whereas Unity's FromJson throws an
            // ArgumentException for MonoBehaviour and ScriptableObject types and points to
            // FromJsonOverwrite instead.
            var o = Object.New(typeof(T));
            using var doc = JsonDocument.Parse(string.IsNullOrEmpty(json) ? "{}" : json);
            ReadObject(doc.RootElement, o, 0);
            return (T)o;
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];

        static void WriteObject(Utf8JsonWriter w, object o, int depth)
        {
            (o as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            w.WriteStartObject();
            foreach (var f in Object.SerializedFields(o.GetType()))
            {
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(o), f.FieldType, depth);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t.IsEnum || t.IsPrimitive && t != typeof(float) && t != typeof(double)) w.WriteNumberValue(Convert.ToDecimal(v));
            else if (t == typeof(float)) w.WriteNumberValue((float)v);
            else if (t == typeof(double)) w.WriteNumberValue((double)v);
            else if (typeof(Object).IsAssignableFrom(t)) { w.WriteStartObject(); w.WriteNumber("instanceID", v is Object o && o ? o.GetInstanceID() : 0); w.WriteEndObject(); }
            else if (t.IsArray || IsList(t))
            {
                w.WriteStartArray();
                if (v != null) foreach (var e in (IEnumerable)v) WriteValue(w, e, ElementType(t), depth + 1);
                w.WriteEndArray();
            }
            else if (depth < 10) WriteObject(w, v ?? Object.New(t), depth + 1);
            else w.WriteNullValue();
        }

        static void ReadObject(JsonElement e, object o, int depth)
        {
            foreach (var f in Object.SerializedFields(o.GetType()))
            {
                JsonElement p = default;
                var has = e.ValueKind == JsonValueKind.Object && e.TryGetProperty(f.Name, out p);
                var cur = f.GetValue(o);
                var v = has ? ReadValue(p, f.FieldType, cur, depth) : cur ?? Default(f.FieldType, depth);
                if (!f.FieldType.IsValueType || has) f.SetValue(o, v);
            }
            (o as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        static object Default(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (IsList(t)) return Activator.CreateInstance(t);
            if (typeof(Object).IsAssignableFrom(t) || depth >= 10 || t.IsValueType) return null;
            var o = Object.New(t);
            ReadObject(default, o, depth + 1);
            return o;
        }

        static object ReadValue(JsonElement p, Type t, object cur, int depth)
        {
            try
            {
                if (t == typeof(string)) return p.ValueKind == JsonValueKind.String ? p.GetString() : cur ?? "";
                if (t == typeof(bool)) return p.ValueKind == JsonValueKind.True;
                if (t.IsEnum) return Enum.ToObject(t, p.GetInt64());
                if (t.IsPrimitive) return Convert.ChangeType(t == typeof(float) || t == typeof(double) ? p.GetDouble() : p.GetDecimal(), t);
                if (typeof(Object).IsAssignableFrom(t)) return cur;
                if (t.IsArray || IsList(t))
                {
                    var et = ElementType(t);
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                    if (p.ValueKind == JsonValueKind.Array) foreach (var x in p.EnumerateArray()) list.Add(ReadValue(x, et, null, depth + 1));
                    if (!t.IsArray) return list;
                    var a = Array.CreateInstance(et, list.Count);
                    list.CopyTo(a, 0);
                    return a;
                }
                if (depth >= 10) return cur;
                var o = cur ?? Object.New(t);
                ReadObject(p, o, depth + 1);
                return o;
            }
            catch (Exception e) when (e is InvalidOperationException or FormatException or OverflowException or InvalidCastException)
            {
                return cur ?? Default(t, depth);
            }
        }
    }
}
