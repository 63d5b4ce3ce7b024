// Stands in for the RSG C# promise library (RSG.Promise): resolve/reject, Then chains, callbacks on a settled promise run at once.
using System;

namespace RSG
{
    public interface IPromise
    {
        IPromise Then(Action onResolved);
    }

    public interface IPromise<PromisedT>
    {
        IPromise<ConvertedT> Then<ConvertedT>(Func<PromisedT, ConvertedT> transform);
        IPromise Then(Action<PromisedT> onResolved);
    }

    public class Promise<PromisedT> : IPromise<PromisedT>
    {
        int state; // 0 pending, 1 resolved, 2 rejected
        PromisedT value;
        Exception error;
        Action<PromisedT> resolved;
        Action<Exception> rejected;

        public Promise() { }

        public Promise(Action<Action<PromisedT>, Action<Exception>> resolver)
        {
            try { resolver(Resolve, Reject); }
            catch (Exception e) { if (state == 0) Reject(e); }
        }

        public static IPromise<PromisedT> Resolved(PromisedT value)
        {
            var p = new Promise<PromisedT>();
            p.Resolve(value);
            return p;
        }

        public void Resolve(PromisedT v)
        {
            Settle(1);
            value = v;
            var a = resolved;
            resolved = null; rejected = null;
            a?.Invoke(v);
        }

        public void Reject(Exception e)
        {
            Settle(2);
            error = e;
            var a = rejected;
            resolved = null; rejected = null;
            a?.Invoke(e);
        }

        /// <summary>
        /// Settling twice throws InvalidOperationException here, while RSG throws its own
        /// PromiseStateException.
        /// </summary>
        void Settle(int to)
        {
            if (state != 0) throw new InvalidOperationException("Attempt to settle a promise that is already " + (state == 1 ? "resolved" : "rejected"));
            state = to;
        }

        void Subscribe(Action<PromisedT> onResolved, Action<Exception> onRejected)
        {
            if (state == 1) onResolved(value);
            else if (state == 2) onRejected(error);
            else { resolved += onResolved; rejected += onRejected; }
        }

        public IPromise<ConvertedT> Then<ConvertedT>(Func<PromisedT, ConvertedT> transform)
        {
            var p = new Promise<ConvertedT>();
            Subscribe(v =>
            {
                ConvertedT r;
                try { r = transform(v); }
                catch (Exception e) { p.Reject(e); return; }
                p.Resolve(r);
            }, p.Reject);
            return p;
        }

        public IPromise Then(Action<PromisedT> onResolved)
        {
            var p = new Promise();
            Subscribe(v =>
            {
                try { onResolved(v); }
                catch (Exception e) { p.Reject(e); return; }
                p.Resolve();
            }, p.Reject);
            return p;
        }
    }

    public class Promise : IPromise
    {
        readonly Promise<object> inner = new Promise<object>();
        public void Resolve() => inner.Resolve(null);
        public void Reject(Exception e) => inner.Reject(e);
        public IPromise Then(Action onResolved) => inner.Then(_ => onResolved());
    }
}
