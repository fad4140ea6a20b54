// Stand-in for Mono.Android: Android.OS Looper and Handler. The main looper is a single-thread work queue that the host owns:
// it calls Looper.PrepareMainLooper() and Looper.Loop() on its UI thread; Post/Run hand it work from any thread.
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        static Looper _current;
        BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        Thread _thread;

        /// <summary>The UI thread's looper; work posted before the host runs it waits in its queue.</summary>
        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper()
        {
            return _current;
        }

        /// <summary>Makes the calling thread the UI thread (with a fresh queue once the last one quit).</summary>
        public static void PrepareMainLooper()
        {
            if (MainLooper._queue.IsAddingCompleted)
                MainLooper._queue = new BlockingCollection<Action>();
            MainLooper._thread = Thread.CurrentThread;
            _current = MainLooper;
        }

        /// <summary>Runs the calling thread's looper until Quit; an exception thrown by posted work ends it (as it ends an Android app), and Loop may be called again.</summary>
        public static void Loop()
        {
            var looper = _current ?? throw new InvalidOperationException("No looper prepared on this thread.");
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(looper));
            foreach (var work in looper._queue.GetConsumingEnumerable())
                work();
        }

        public bool IsCurrentThread => _thread == Thread.CurrentThread;

        public void Quit()
        {
            _queue.CompleteAdding();
        }

        /// <summary>Queues work for the looper's thread; false once it has quit.</summary>
        public bool Post(Action work)
        {
            try
            {
                _queue.Add(work);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        internal void PostDelayed(Action work, TimeSpan delay)
        {
            Task.Delay(delay).ContinueWith(_ => Post(work));
        }

        /// <summary>Runs work on the looper's thread and waits for it (runs it at once when called there).</summary>
        public void Run(Action work)
        {
            if (IsCurrentThread)
            {
                work();
                return;
            }
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        work();
                    }
                    catch (Exception e)
                    {
                        error = ExceptionDispatchInfo.Capture(e);
                    }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _looper.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _looper.Run(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }

    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper;

        /// <summary>A handler on the calling thread's looper (the UI looper when the thread has none).</summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public Looper Looper => _looper;

        public bool Post(Action action)
        {
            return _looper.Post(action);
        }
    }
}
