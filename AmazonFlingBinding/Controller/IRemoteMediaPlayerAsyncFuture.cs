/*
 * Describes the future that the remote player's calls return. It extends
 * java.util.concurrent.Future, so a caller can block with Get, or call GetAsync and pass an
 * IRemoteMediaPlayerFutureListener to be handed the future instead.
 */
using System;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Controller
{
    /// <summary>
    /// The Java type parameter T is erased in this non-generic interface, so results come out as
    /// Java.Lang.Object and must be cast by the caller.
    /// </summary>
    [global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture", "", "Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerAsyncFutureInvoker")]
    [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
    public interface IRemoteMediaPlayerAsyncFuture : global::Java.Util.Concurrent.IFuture, global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {
        // The listener crosses into Java as a RemoteMediaPlayer$FutureListener, and the call
        // itself returns nothing (V).
        [global::Android.Runtime.Register ("getAsync", "(Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$FutureListener;)V", "GetGetAsync_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_FutureListener_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerAsyncFutureInvoker, AmazonFlingBinding")]
        void GetAsync (IRemoteMediaPlayerFutureListener listener);
    }
}
