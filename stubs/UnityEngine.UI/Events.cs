// Stands in for UnityEngine.Events: UnityAction, UnityEvent, UnityEvent<T0>, with persistent (serialized) listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Object = UnityEngine.Object;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    class PersistentCall
    {
        public Object target;
        public string methodName;
        public object argument; // string, int, float, bool or Object; null: none

        internal static MethodInfo[] Methods(Type t, string name)
        {
            var ms = new List<MethodInfo>();
            for (; t != null; t = t.BaseType)
                ms.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
            return ms.ToArray();
        }

        static bool Fits(ParameterInfo[] ps, object[] args) =>
            ps.Length == args.Length && ps.Select((p, i) => args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(b => b);

        internal void Invoke(object[] eventArgs)
        {
            if (target == null) return;
            var ms = Methods(target.GetType(), methodName);
            object[] args = null;
            MethodInfo m = null;
            if (argument != null)
            {
                var a = argument;
                m = ms.FirstOrDefault(x => Fits(x.GetParameters(), new[] { a }));
                if (m == null && a is IConvertible && (m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsPrimitive)) != null)
                    a = Convert.ChangeType(a, m.GetParameters()[0].ParameterType);
                args = new[] { a };
            }
            else if ((m = ms.FirstOrDefault(x => Fits(x.GetParameters(), eventArgs))) != null) args = eventArgs;
            else if ((m = ms.FirstOrDefault(x => x.GetParameters().All(p => p.IsOptional))) != null) args = m.GetParameters().Select(p => p.DefaultValue).ToArray();
            if (m == null) throw new MissingMethodException(target.GetType().Name, methodName);
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<PersistentCall> persistentCalls = new List<PersistentCall>();

        // Host API: a serialized listener as a scene or prefab file holds it (clones retarget it).
        public void AddPersistentListener(Object target, string methodName) => Add(new PersistentCall { target = target, methodName = methodName });
        public void AddPersistentListener(Object target, string methodName, object argument)
        {
            if (argument is not (string or int or float or bool or Object)) throw new ArgumentException("Unsupported persistent argument " + argument);
            Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        void Add(PersistentCall c)
        {
            if (c.target is null || PersistentCall.Methods(c.target.GetType(), c.methodName).Length == 0)
                throw new MissingMethodException(c.target?.GetType().Name, c.methodName);
            persistentCalls.Add(c);
        }

        protected void InvokePersistent(object[] args)
        {
            foreach (var c in persistentCalls.ToArray()) c.Invoke(args);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] List<UnityAction> calls;
        List<UnityAction> Calls => calls ??= new List<UnityAction>();
        public void AddListener(UnityAction call) => Calls.Add(call);
        public void Invoke()
        {
            InvokePersistent(Array.Empty<object>());
            foreach (var c in Calls.ToArray()) c();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] List<UnityAction<T0>> calls;
        List<UnityAction<T0>> Calls => calls ??= new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => Calls.Add(call);
        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (var c in Calls.ToArray()) c(arg0);
        }
    }
}
