// Stands in for Unity's AndroidJavaProxy: the Java side calls the proxy's C# methods by name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaProxy
    {
        // The Java interface must exist, as on a device.
        public AndroidJavaProxy(string javaInterface) => AndroidJavaObject.FindClass(javaInterface);

        // Java objects among the args reach AndroidJavaObject parameters wrapped; strings and primitives pass as they are.
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            args ??= new object[0];
            var m = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(k => k.Name == methodName && AndroidJavaObject.Fits(k.GetParameters(), args))
                ?? throw new Exception("No such proxy method: " + GetType() + "." + methodName);
            return AndroidJavaObject.Wrap(m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, AndroidJavaObject.Coerce(m.GetParameters(), args), null));
        }
    }

    internal sealed class AndroidJavaRunnableProxy : AndroidJavaProxy
    {
        private readonly AndroidJavaRunnable runnable;

        public AndroidJavaRunnableProxy(AndroidJavaRunnable runnable) : base("java.lang.Runnable") { this.runnable = runnable; }

        public void run() => runnable();
    }
}
