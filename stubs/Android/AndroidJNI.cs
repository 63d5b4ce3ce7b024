// Stands in for Unity's raw JNI access (AndroidJNI, AndroidJNIHelper, jvalue): pointers are GC handles of the Java stand-in objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    [StructLayout(LayoutKind.Explicit)]
    public struct jvalue
    {
        [FieldOffset(0)] public bool z;
        [FieldOffset(0)] public sbyte b;
        [FieldOffset(0)] public char c;
        [FieldOffset(0)] public short s;
        [FieldOffset(0)] public int i;
        [FieldOffset(0)] public long j;
        [FieldOffset(0)] public float f;
        [FieldOffset(0)] public double d;
        [FieldOffset(0)] public IntPtr l;
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature)
        {
            var cls = (Type)AndroidJNI.Target(javaClass);
            // Only the method name is checked here, and the signature is kept just to decode
            // arguments. The overload is picked later by which parameters the arguments fit. Real
            // JNI resolves the method by name and signature together.
            if (!cls.GetMethods().Any(m => m.Name == methodName)) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName, null);
            return AndroidJNI.NewRef(new JniMethod(cls, methodName, signature));
        }

        public static jvalue[] CreateJNIArgArray(object[] args) => args.Select(a =>
        {
            var v = new jvalue();
            switch (a)
            {
                case null: break;
                case bool z: v.z = z; break;
                case sbyte b: v.b = b; break;
                case char c: v.c = c; break;
                case short s: v.s = s; break;
                case int i: v.i = i; break;
                case long j: v.j = j; break;
                case float f: v.f = f; break;
                case double d: v.d = d; break;
                case AndroidJavaObject o: v.l = o.GetRawObject(); break;
                default: v.l = AndroidJNI.NewRef(AndroidJavaObject.ToJava(a)); break;
            }
            return v;
        }).ToArray();
    }

    internal sealed record JniMethod(Type cls, string name, string sig);

    public static class AndroidJNI
    {
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            var m = (JniMethod)Target(methodID);
            var r = AndroidJavaObject.Invoke(m.cls, Target(obj), m.name, Decode(m.sig, args));
            return r == null ? IntPtr.Zero : NewRef(r);
        }

        internal static IntPtr NewRef(object o) => GCHandle.ToIntPtr(GCHandle.Alloc(o));

        internal static object Target(IntPtr p) => p == IntPtr.Zero ? null : GCHandle.FromIntPtr(p).Target;

        // Reads each argument as the method signature's parameter types say, e.g. "(Ljava/lang/Object;I)V".
        private static object[] Decode(string sig, jvalue[] args)
        {
            var list = new List<object>();
            for (int i = 1; sig[i] != ')'; i++)
            {
                char t = sig[i];
                while (sig[i] == '[') i++;
                if (sig[i] == 'L') i = sig.IndexOf(';', i);
                var v = args[list.Count];
                list.Add(t switch
                {
                    'L' or '[' => Target(v.l), 'Z' => v.z, 'B' => v.b, 'C' => v.c, 'S' => v.s,
                    'I' => v.i, 'J' => v.j, 'F' => v.f, _ => (object)v.d,
                });
            }
            return list.ToArray();
        }
    }
}
