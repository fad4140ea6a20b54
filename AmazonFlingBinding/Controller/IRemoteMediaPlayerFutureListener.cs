/*
 * Declares the callback that is passed to IRemoteMediaPlayerAsyncFuture.GetAsync. Java calls
 * FutureIsNow with a Future, and the listener reads its result from that Future.
 */
using System;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Controller
{
    /// <summary>
    /// Java holds and calls implementations of this interface, so they must be Java peers, normally
    /// subclasses of Java.Lang.Object.
    /// </summary>
    [global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$FutureListener", "", "Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerFutureListenerInvoker")]
    [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
    public interface IRemoteMediaPlayerFutureListener : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {
        // The argument is typed as a plain IFuture, so its Get result needs a cast.
        [global::Android.Runtime.Register ("futureIsNow", "(Ljava/util/concurrent/Future;)V", "GetFutureIsNow_Ljava_util_concurrent_Future_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerFutureListenerInvoker, AmazonFlingBinding")]
        void FutureIsNow (global::Java.Util.Concurrent.IFuture future);
    }
}
