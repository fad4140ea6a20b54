/*
 * Declares the status callback that AddStatusListener registers and RemoveStatusListener detaches.
 * Java calls OnStatusChange with a MediaPlayerStatus and a position.
 */
using System;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Service
{
    /// <summary>
    /// Implementations are called from Java, so each must be a Java peer, normally one deriving
    /// from Java.Lang.Object.
    /// </summary>
    [global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/service/CustomMediaPlayer$StatusListener", "", "Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListenerInvoker")]
    public interface ICustomMediaPlayerStatusListener : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// The JNI signature ends in J, so position arrives as a 64-bit long alongside the status
        /// object.
        /// </summary>
        [global::Android.Runtime.Register ("onStatusChange", "(Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus;J)V", "GetOnStatusChange_Lcom_amazon_whisperplay_fling_media_service_MediaPlayerStatus_JHandler:Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListenerInvoker, AmazonFlingBinding")]
        void OnStatusChange (MediaPlayerStatus status, long position);
    }
}
