// Stands in for UnityEngine.MonoBehaviour, coroutines, yield instructions and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> running;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            (running ??= new()).Add(c);
            EngineLoop.coroutines.Add(c);
            c.Resume();
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            if (running != null) foreach (var c in running.ToArray()) if (c.root == routine) c.Stop();
        }
        public void StopAllCoroutines()
        {
            if (running != null) foreach (var c in running.ToArray()) c.Stop();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new();
        object wait;
        int waitFrame;
        float until;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; root = routine; stack.Push(routine); }

        internal void Stop()
        {
            done = true;
            owner.running?.Remove(this);
        }

        internal void Tick()
        {
            if (done || waitFrame >= Time.frameCount) return;
            switch (wait)
            {
                case WaitForSeconds when Time.time < until: return;
                case AsyncOperation op when !op.isDone: return;
                case Coroutine c when !c.done: return;
            }
            Resume();
        }

        internal void Resume()
        {
            while (!done)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForSeconds ws) until = Time.time + ws.seconds;
                if (y is Coroutine c && c.done || y is AsyncOperation { isDone: true }) continue;
                wait = y is WaitForSeconds or AsyncOperation or Coroutine ? y : null;
                waitFrame = Time.frameCount;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        internal readonly int frame = Time.frameCount;
        internal AsyncOperation() { }
        internal bool Complete() => isDone = true;
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest() => EngineLoop.pendingOps.Add(this);
    }
}
