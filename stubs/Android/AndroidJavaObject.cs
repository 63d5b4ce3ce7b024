// Stands in for Unity's Android bridge (AndroidJavaObject/Class): Java classes are the stand-ins under namespace Jvm (stubs/Java).
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public sealed class AndroidJavaException : Exception
    {
        /// <summary>
        /// The Java stack trace argument is dropped here. Unity's AndroidJavaException keeps it and
        /// puts it in front of StackTrace.
        /// </summary>
        internal AndroidJavaException(string message, string javaStackTrace) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type cls;
        internal readonly object obj;
        private GCHandle rawObj, rawCls;

        public AndroidJavaObject(string className, params object[] args)
        {
            cls = FindClass(className);
            args = ToJava(args);
            if (cls == typeof(string)) { obj = args.FirstOrDefault() as string ?? ""; return; }
            var c = cls.GetConstructors().FirstOrDefault(k => Fits(k.GetParameters(), args))
                ?? throw new AndroidJavaException("java.lang.NoSuchMethodError: " + className + ".<init>", null);
            obj = c.Invoke(BindingFlags.DoNotWrapExceptions, null, Coerce(c.GetParameters(), args), null);
        }

        internal AndroidJavaObject(Type cls, object obj) { this.cls = cls; this.obj = obj; }

        public void Call(string methodName, params object[] args) => Invoke(false, methodName, args);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => FromJava<ReturnType>(Invoke(false, methodName, args));
        public void CallStatic(string methodName, params object[] args) => Invoke(true, methodName, args);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => FromJava<ReturnType>(Invoke(true, methodName, args));
        public FieldType Get<FieldType>(string fieldName) => FromJava<FieldType>(Field(fieldName, false).GetValue(obj));
        public FieldType GetStatic<FieldType>(string fieldName) => FromJava<FieldType>(Field(fieldName, true).GetValue(null));

        public void Set<FieldType>(string fieldName, FieldType val)
        {
            var f = Field(fieldName, false);
            f.SetValue(obj, Coerce(ToJava(val), f.FieldType));
        }

        public IntPtr GetRawObject() => Raw(ref rawObj, obj ?? cls);
        public IntPtr GetRawClass() => Raw(ref rawCls, cls);

        public void Dispose()
        {
            if (rawObj.IsAllocated) rawObj.Free();
            if (rawCls.IsAllocated) rawCls.Free();
        }

        private static IntPtr Raw(ref GCHandle h, object o)
        {
            if (!h.IsAllocated) h = GCHandle.Alloc(o);
            return GCHandle.ToIntPtr(h);
        }

        private object Invoke(bool isStatic, string name, object[] args)
        {
            if (!isStatic && obj == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + name, null);
            return Invoke(cls, isStatic ? null : obj, name, args);
        }

        private FieldInfo Field(string name, bool isStatic) =>
            cls.GetField(name, BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance))
            ?? throw new AndroidJavaException("java.lang.NoSuchFieldError: " + name, null);

        // The Java class's stand-in: Jvm.<java name>, nested classes after '$'; java.lang.String is a C# string.
        internal static Type FindClass(string name) =>
            name == "java.lang.String" ? typeof(string)
            : typeof(AndroidJavaObject).Assembly.GetType("Jvm." + name.Replace('/', '.').Replace('$', '+'))
              ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + name, null);

        // Calls the public method of that name whose parameters take the (converted) arguments; static when target is null.
        internal static object Invoke(Type cls, object target, string name, object[] args)
        {
            args = ToJava(args);
            var flags = BindingFlags.Public | (target == null ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
            var m = cls.GetMethods(flags).FirstOrDefault(k => k.Name == name && Fits(k.GetParameters(), args))
                ?? throw new AndroidJavaException("java.lang.NoSuchMethodError: " + cls.FullName + "." + name, null);
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, Coerce(m.GetParameters(), args), null);
        }

        internal static object[] ToJava(object[] args) => (args ?? new object[0]).Select(ToJava).ToArray();

        internal static object ToJava(object a) => a switch
        {
            AndroidJavaObject o => o.obj ?? o.cls,
            AndroidJavaRunnable r => new AndroidJavaRunnableProxy(r),
            _ => a,
        };

        internal static bool Fits(ParameterInfo[] ps, object[] args) =>
            ps.Length == args.Length && ps.Zip(args).All(p => p.Second == null ? !p.First.ParameterType.IsValueType
                : p.First.ParameterType.IsInstanceOfType(p.Second) || p.First.ParameterType == typeof(AndroidJavaObject)
                  || p.First.ParameterType.IsPrimitive && p.Second.GetType().IsPrimitive);

        internal static object[] Coerce(ParameterInfo[] ps, object[] args) => ps.Select((p, i) => Coerce(args[i], p.ParameterType)).ToArray();

        internal static object Coerce(object v, Type t) =>
            v == null || t.IsInstanceOfType(v) ? v : t == typeof(AndroidJavaObject) ? Wrap(v) : Convert.ChangeType(v, t);

        internal static AndroidJavaObject Wrap(object raw) => raw == null ? null : raw as AndroidJavaObject ?? new AndroidJavaObject(raw.GetType(), raw);

        internal static T FromJava<T>(object r)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)Wrap(r);
            if (typeof(T) == typeof(AndroidJavaObject[])) return (T)(object)(r as Array)?.Cast<object>().Select(Wrap).ToArray();
            if (r == null) return default;
            if (typeof(T) == typeof(string)) return (T)(object)r.ToString();
            return r is T t ? t : (T)Convert.ChangeType(r, typeof(T));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null) { }
    }
}
