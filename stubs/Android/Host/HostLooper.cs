// Stand-in for Android's main Looper: the UI thread's message queue, pumped by the host.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.Host
{
    public sealed class HostLooper : SynchronizationContext
    {
        static HostLooper s_main;
        readonly Queue<(SendOrPostCallback, object)> _queue = new();
        int _threadId = -1;

        public static HostLooper Main => LazyInitializer.EnsureInitialized(ref s_main);

        public void Install()
        {
            _threadId = Environment.CurrentManagedThreadId;
            SetSynchronizationContext(this);
        }

        public bool IsMainThread => Environment.CurrentManagedThreadId == _threadId;

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Post only queues the callback. Unlike Android's main Looper, which runs its messages by
        /// itself, nothing queued runs until the host calls Pump.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_queue) { _queue.Enqueue((d, state)); Monitor.PulseAll(_queue); }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread) { d(state); return; }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Post(s => { try { d(s); } catch (Exception e) { error = e; } finally { done.Set(); } }, state);
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Throw(error);
        }

        public int Pump(TimeSpan settle, TimeSpan max)
        {
            var total = Stopwatch.StartNew();
            var idle = Stopwatch.StartNew();
            int count = 0;
            while (total.Elapsed < max)
            {
                (SendOrPostCallback d, object state) item;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        var left = settle - idle.Elapsed;
                        if (left <= TimeSpan.Zero) break;
                        var cap = max - total.Elapsed;
                        Monitor.Wait(_queue, left < cap ? left : cap);
                        continue;
                    }
                    item = _queue.Dequeue();
                }
                item.d(item.state);
                count++;
                idle.Restart();
            }
            return count;
        }
    }
}
