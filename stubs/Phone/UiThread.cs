// Stand-in for the phone's UI thread: one thread running posted work in order, with its own
// SynchronizationContext, as Android's main looper does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zenmelio.Phone
{
    public class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        int running;

        public UiThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            thread.Start();
        }

        /// <summary>Runs after every piece of work (the platform keeps the pages in step there).</summary>
        public event Action AfterEach;

        /// <summary>What the app threw on the UI thread and nothing caught: on a phone, a crash.</summary>
        public List<Exception> Crashes { get; } = new List<Exception>();

        public bool IsCurrent => Thread.CurrentThread == thread;

        public bool IsBusy => queue.Count > 0 || Volatile.Read(ref running) > 0;

        public override void Post(SendOrPostCallback callback, object state) => queue.Add(() => callback(state));

        public override void Send(SendOrPostCallback callback, object state)
        {
            if (IsCurrent)
                callback(state);
            else
                Invoke(() => callback(state)).GetAwaiter().GetResult();
        }

        public Task Invoke(Action action) => Invoke(() => { action(); return true; });

        public Task<T> Invoke<T>(Func<T> function)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            queue.Add(() =>
            {
                try { done.SetResult(function()); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task;
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var work in queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref running);
                try
                {
                    work();
                    AfterEach?.Invoke();
                }
                catch (Exception e)
                {
                    lock (Crashes) Crashes.Add(e);
                }
                finally
                {
                    Interlocked.Decrement(ref running);
                }
            }
        }
    }
}
