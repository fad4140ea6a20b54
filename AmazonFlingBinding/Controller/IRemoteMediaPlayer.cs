/*
 * Declares the managed face of a remote media player driven through Java interop. Each member's
 * Register attribute ties it to one Java method and its JNI signature, so every call crosses into
 * the Java object behind the interface. Name and UniqueIdentifier return strings directly. Every
 * other property and method hands back an IRemoteMediaPlayerAsyncFuture, which the caller either
 * blocks on through IFuture.Get or hands a listener through GetAsync. Status changes come by a
 * separate route, through listeners added with AddStatusListener and detached with
 * RemoveStatusListener.
 */
using System;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Controller
{
    /// <summary>
    /// The third argument names the invoker type the runtime uses to wrap a Java object returned as
    /// this interface. Because the interface extends IJavaObject and IJavaPeerable, any managed
    /// implementation must be a Java peer, normally by inheriting Java.Lang.Object.
    /// </summary>
    [global::Android.Runtime.Register("com/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer", "", "Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker")]
    public interface IRemoteMediaPlayer : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// This is a read-only property whose getter maps to Java getDuration. It returns a future
        /// rather than the duration, so the value itself is read from that future and comes back as
        /// a Java object the caller must cast.
        /// </summary>
        IRemoteMediaPlayerAsyncFuture Duration {
            [global::Android.Runtime.Register ("getDuration", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetGetDurationHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
            get;
        }

        /// <summary>
        /// Media info is also obtained only through the returned future; the binding gives it no
        /// managed type, so the caller decides what to cast the result to.
        /// </summary>
        IRemoteMediaPlayerAsyncFuture MediaInfo {
            [global::Android.Runtime.Register ("getMediaInfo", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetGetMediaInfoHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
            get;
        }

        /// <summary>
        /// Unlike the future-returning members, the signature ()Ljava/lang/String; makes getName
        /// return its Java string, which arrives here as a .NET string with no future involved.
        /// </summary>
        string Name {
            [global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
            get;
        }

        /// <summary>
        /// Position, Status and Volume each read one value through a future, like Duration. For
        /// pushed rather than polled updates, OnStatusChange on a listener added through
        /// AddStatusListener also carries a position.
        /// </summary>
        IRemoteMediaPlayerAsyncFuture Position {
            [global::Android.Runtime.Register ("getPosition", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetGetPositionHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
            get;
        }

        IRemoteMediaPlayerAsyncFuture Status {
            [global::Android.Runtime.Register ("getStatus", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetGetStatusHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
            get;
        }

        /// <summary>
        /// This property returns its string directly, like Name.
        /// </summary>
        string UniqueIdentifier {
            [global::Android.Runtime.Register ("getUniqueIdentifier", "()Ljava/lang/String;", "GetGetUniqueIdentifierHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
            get;
        }

        IRemoteMediaPlayerAsyncFuture Volume {
            [global::Android.Runtime.Register ("getVolume", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetGetVolumeHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
            get;
        }

        /// <summary>
        /// The listener is handed to Java as a CustomMediaPlayer$StatusListener, so it must be a
        /// Java-backed object. The returned future is the only result this call gives.
        /// </summary>
        [global::Android.Runtime.Register ("addStatusListener", "(Lcom/amazon/whisperplay/fling/media/service/CustomMediaPlayer$StatusListener;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetAddStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture AddStatusListener (global::Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListener listener);

        /// <summary>
        /// The answer for the given MIME type comes back inside the future, not as a bool. The JNI
        /// signature takes a single String.
        /// </summary>
        [global::Android.Runtime.Register ("isMimeTypeSupported", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetIsMimeTypeSupported_Ljava_lang_String_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture IsMimeTypeSupported (string mimeType);

        [global::Android.Runtime.Register ("isMute", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetIsMuteHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture IsMute ();

        /// <summary>
        /// Play, Pause and Stop take no arguments, and each returns a future from which its outcome
        /// is read.
        /// </summary>
        [global::Android.Runtime.Register ("pause", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetPauseHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture Pause ();

        [global::Android.Runtime.Register ("play", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetPlayHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture Play ();

        [global::Android.Runtime.Register ("removeStatusListener", "(Lcom/amazon/whisperplay/fling/media/service/CustomMediaPlayer$StatusListener;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetRemoveStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture RemoveStatusListener (global::Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListener listener);

        /// <summary>
        /// The signature (…PlayerSeekMode;J) passes the seek-mode enum object and a Java long, so
        /// position crosses as a 64-bit value. How the mode interprets position is left to the Java
        /// player.
        /// </summary>
        [global::Android.Runtime.Register ("seek", "(Lcom/amazon/whisperplay/fling/media/service/CustomMediaPlayer$PlayerSeekMode;J)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetSeek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_JHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture Seek (global::Com.Amazon.Whisperplay.Fling.Media.Service.CustomMediaPlayerPlayerSeekMode mode, long position);

        /// <summary>
        /// The command string is passed unchanged to Java sendCommand, and any reply is read from
        /// the future.
        /// </summary>
        [global::Android.Runtime.Register ("sendCommand", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetSendCommand_Ljava_lang_String_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture SendCommand (string command);

        /// <summary>
        /// The signature (String;String;ZZ) fixes the argument order as location, metadata,
        /// autoPlay, playInBackground. Swapping the two booleans would still compile, so callers
        /// must keep that order.
        /// </summary>
        [global::Android.Runtime.Register ("setMediaSource", "(Ljava/lang/String;Ljava/lang/String;ZZ)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetSetMediaSource_Ljava_lang_String_Ljava_lang_String_ZZHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture SetMediaSource (string mediaLocation, string metadata, bool autoPlay, bool playInBackground);

        /// <summary>
        /// The mute flag crosses as a Java boolean (Z); reading the current state back goes through
        /// IsMute.
        /// </summary>
        [global::Android.Runtime.Register ("setMute", "(Z)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetSetMute_ZHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture SetMute (bool mute);

        [global::Android.Runtime.Register ("setPlayerStyle", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetSetPlayerStyle_Ljava_lang_String_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture SetPlayerStyle (string style);

        /// <summary>
        /// The interval crosses as a Java long (J) and is not range-checked here.
        /// </summary>
        [global::Android.Runtime.Register ("setPositionUpdateInterval", "(J)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetSetPositionUpdateInterval_JHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture SetPositionUpdateInterval (long interval);

        /// <summary>
        /// The volume crosses as a Java double (D), and its accepted range is decided by the Java
        /// player, not checked in this binding.
        /// </summary>
        [global::Android.Runtime.Register ("setVolume", "(D)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetSetVolume_DHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture SetVolume (double volume);

        [global::Android.Runtime.Register ("stop", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;", "GetStopHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayerInvoker, AmazonFlingBinding")]
        IRemoteMediaPlayerAsyncFuture Stop ();
    }
}
