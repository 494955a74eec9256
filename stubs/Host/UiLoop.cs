// Host stand-in for the phone and Xamarin.Forms' platform, written for this project:
// the phone's UI thread, a single thread with a queue that runs posted actions and timers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Host
{
    /// <summary>
    /// The UI thread. It is also the SynchronizationContext of that thread, so awaits in UI code
    /// come back to it, and it counts the async void methods still running (OperationStarted).
    /// </summary>
    public sealed class UiLoop : SynchronizationContext
    {
        private sealed class Timer
        {
            public long Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
            public bool Repeated;
        }

        private readonly object _gate = new object();
        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly List<Timer> _timers = new List<Timer>();
        private readonly Thread _thread;
        private bool _busy, _delayed;
        private long _lastWork = Now;
        private int _asyncOps, _backgroundOps;

        /// <summary>Quiet time after the last work before the loop counts as idle (ms).</summary>
        public int QuietMs { get; set; } = 200;

        /// <summary>
        /// Quiet time needed while async void methods started since the last idle still run (ms): they may await a
        /// backend call. One still running at an idle without a dialog (a countdown) is not waited for again.
        /// </summary>
        public int AsyncQuietMs { get; set; } = 3000;

        /// <summary>Timers that have not fired yet and are due within this time are waited for (ms).</summary>
        public int ShortTimerMs { get; set; } = 2000;

        /// <summary>Extra "still busy" test, e.g. a loading dialog shown; asked under the loop's lock.</summary>
        public Func<bool> Busy { get; set; }

        /// <summary>Says "no need to wait for async methods": e.g. a dialog waits for an answer.</summary>
        public Func<bool> WaitsForUser { get; set; }

        /// <summary>Gets an exception thrown by a posted action or timer (on the phone the app would crash).</summary>
        public Action<Exception> Error { get; set; } = e => Console.Error.WriteLine("error on the UI thread: " + e);

        public UiLoop()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "UI" };
            _thread.Start();
        }

        private static long Now => Environment.TickCount64;

        public bool IsUiThread => Thread.CurrentThread == _thread;

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public override SynchronizationContext CreateCopy() => this;

        public override void OperationStarted() => Locked(() => _asyncOps++);

        public override void OperationCompleted() => Locked(() => _backgroundOps = Math.Min(_backgroundOps, --_asyncOps));

        // What a Task.Delay's end queues (a countdown's tick), and what that queues in turn, is no work to wait for.
        public void Enqueue(Action action)
        {
            bool delay = IsUiThread ? _delayed : new StackTrace().GetFrames().Any(f => f.GetMethod()?.DeclaringType?.Name == "DelayPromise");
            Locked(() => _queue.Enqueue(() => { _delayed = delay; action(); }));
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback) =>
            Locked(() => _timers.Add(new Timer { Due = Now + (long)interval.TotalMilliseconds, Interval = interval, Callback = callback }));

        private void Locked(Action change)
        {
            lock (_gate)
            {
                change();
                Monitor.PulseAll(_gate);
            }
        }

        /// <summary>Runs the action on the UI thread and waits for it; its exception is thrown here.</summary>
        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        public T Invoke<T>(Func<T> func)
        {
            if (IsUiThread)
                return func();
            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        /// <summary>
        /// Waits until the loop is idle: nothing queued or running for QuietMs (AsyncQuietMs while async void
        /// methods started since the last idle run and no dialog waits for the user), no first-time timer due
        /// soon, Busy false.
        /// Returns false when the bound passed first.
        /// </summary>
        public bool WaitIdle(int boundMs)
        {
            long end = Now + boundMs;
            lock (_gate)
            {
                while (true)
                {
                    long now = Now;
                    bool user = WaitsForUser?.Invoke() ?? false;
                    int quiet = _asyncOps > _backgroundOps && !user ? AsyncQuietMs : QuietMs;
                    bool idle = !_busy && _queue.Count == 0 && now - _lastWork >= quiet
                        && !_timers.Any(t => !t.Repeated && t.Due - now <= ShortTimerMs)
                        && !(Busy?.Invoke() ?? false);
                    if (idle || now >= end)
                    {
                        if (!user)
                            _backgroundOps = _asyncOps;
                        return idle;
                    }
                    Monitor.Wait(_gate, (int)Math.Min(end - now, 50));
                }
            }
        }

        private void Run()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action next = null;
                lock (_gate)
                {
                    while (next == null)
                    {
                        long now = Now;
                        if (_queue.Count > 0)
                            next = _queue.Dequeue();
                        else if (_timers.Count > 0 && _timers.Min(t => t.Due) <= now)
                        {
                            var timer = _timers.OrderBy(t => t.Due).First();
                            _timers.Remove(timer);
                            next = () => Fire(timer);
                        }
                        else
                            Monitor.Wait(_gate, _timers.Count > 0 ? (int)Math.Max(1, _timers.Min(t => t.Due) - now) : Timeout.Infinite);
                    }
                    _busy = true;
                }
                try { next(); }
                catch (Exception e) { Error(e); }
                Locked(() => { _busy = false; _lastWork = _delayed ? _lastWork : Now; _delayed = false; });
            }
        }

        private void Fire(Timer timer)
        {
            if (timer.Callback())
                Locked(() =>
                {
                    timer.Repeated = true;
                    timer.Due = Now + (long)timer.Interval.TotalMilliseconds;
                    _timers.Add(timer);
                });
        }
    }
}
