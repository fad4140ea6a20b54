// Stand-in for Mono.Android: Java.IO.File, Java.Util.Locale and Java.Util.Concurrent (futures, the scheduled executor, TimeUnit) as the head uses them.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/FileFilter", "", "Java.IO.IFileFilterInvoker")]
    public interface IFileFilter : IJavaObject, Java.Interop.IJavaPeerable
    {
        [Register("accept", "(Ljava/io/File;)Z", "GetAccept_Ljava_io_File_Handler:Java.IO.IFileFilterInvoker")]
        bool Accept(File pathname);
    }

    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            AbsolutePath = System.IO.Path.GetFullPath(pathname);
        }

        public string AbsolutePath { get; }

        public bool Exists()
        {
            return System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
        }

        public bool IsDirectory => Directory.Exists(AbsolutePath);

        /// <summary>Whether this process may read the file or list the folder.</summary>
        public bool CanRead()
        {
            try
            {
                if (IsDirectory)
                    Directory.EnumerateFileSystemEntries(AbsolutePath).Any();
                else
                    System.IO.File.OpenRead(AbsolutePath).Dispose();
                return true;
            }
            catch (System.Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>The entries of this folder the filter accepts; null when it is not a readable folder.</summary>
        public File[] ListFiles(IFileFilter filter)
        {
            try
            {
                return Directory.EnumerateFileSystemEntries(AbsolutePath).Select(p => new File(p)).Where(f => filter == null || filter.Accept(f)).ToArray();
            }
            catch (System.Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }

        public override string ToString()
        {
            // Gives the absolute path in this stub; java.io.File.toString gives the path as it was
            // passed in.
            return AbsolutePath;
        }
    }
}

namespace Java.Util.Concurrent
{
    [Register("java/util/concurrent/Future", "", "Java.Util.Concurrent.IFutureInvoker")]
    public interface IFuture : IJavaObject, Java.Interop.IJavaPeerable
    {
        [Register("cancel", "(Z)Z", "GetCancel_ZHandler:Java.Util.Concurrent.IFutureInvoker")]
        bool Cancel(bool mayInterruptIfRunning);

        [Register("get", "()Ljava/lang/Object;", "GetGetHandler:Java.Util.Concurrent.IFutureInvoker")]
        Java.Lang.Object Get();
    }

    [Register("java/util/concurrent/ScheduledFuture", "", "Java.Util.Concurrent.IScheduledFutureInvoker")]
    public interface IScheduledFuture : IFuture
    {
    }

    [Register("java/util/concurrent/ScheduledExecutorService", "", "Java.Util.Concurrent.IScheduledExecutorServiceInvoker")]
    public interface IScheduledExecutorService : IJavaObject, Java.Interop.IJavaPeerable
    {
        bool IsShutdown { get; }

        IScheduledFuture ScheduleAtFixedRate(Java.Lang.IRunnable command, long initialDelay, long period, TimeUnit unit);
    }

    [Register("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
    public sealed class TimeUnit : Java.Lang.Enum
    {
        readonly long _ticks;

        TimeUnit(long ticks) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            _ticks = ticks;
        }

        public static TimeUnit Milliseconds { get; } = new TimeUnit(TimeSpan.TicksPerMillisecond);

        internal TimeSpan ToTimeSpan(long duration) => TimeSpan.FromTicks(duration * _ticks);
    }

    public static class Executors
    {
        public static IScheduledExecutorService NewSingleThreadScheduledExecutor()
        {
            return new SingleThreadScheduledExecutor();
        }

        /// <summary>Runs its tasks one at a time, off the UI thread.</summary>
        sealed class SingleThreadScheduledExecutor : Java.Lang.Object, IScheduledExecutorService
        {
            readonly object _lock = new object();

            /// <summary>
            /// Always false in this stub, which has no way to shut down; a real executor reports
            /// true after shutdown.
            /// </summary>
            public bool IsShutdown => false;

            public IScheduledFuture ScheduleAtFixedRate(Java.Lang.IRunnable command, long initialDelay, long period, TimeUnit unit)
            {
                var future = new ScheduledFuture();
                var thread = new Thread(() =>
                {
                    var next = DateTime.UtcNow + unit.ToTimeSpan(initialDelay);
                    while (!future.Cancelled.WaitOne(Max(next - DateTime.UtcNow)))
                    {
                        lock (_lock)
                            command.Run();
                        next += unit.ToTimeSpan(period);
                    }
                }) { IsBackground = true };
                thread.Start();
                return future;
            }

            static TimeSpan Max(TimeSpan wait) => wait < TimeSpan.Zero ? TimeSpan.Zero : wait;
        }

        sealed class ScheduledFuture : Java.Lang.Object, IScheduledFuture
        {
            internal readonly ManualResetEvent Cancelled = new ManualResetEvent(false);

            public bool Cancel(bool mayInterruptIfRunning)
            {
                // In this stub mayInterruptIfRunning is ignored, and a repeated cancel still gives
                // true; Java's Future.cancel returns false when the task was already cancelled.
                return Cancelled.Set();
            }

            public Java.Lang.Object Get()
            {
                Cancelled.WaitOne();
                throw new CancellationException();
            }
        }
    }

    [Register("java/util/concurrent/CancellationException", DoNotGenerateAcw = true)]
    public class CancellationException : Java.Lang.Exception
    {
    }
}

namespace Java.Util
{
    [Register("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        Locale(string language)
        {
            Language = language;
        }

        /// <summary>The device's locale: the current UI culture of the host.</summary>
        public static Locale Default => new Locale(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        public string Language { get; }
    }
}
