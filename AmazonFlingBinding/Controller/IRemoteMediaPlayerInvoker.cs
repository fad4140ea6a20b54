/*
 * Wraps a Java object implementing the RemoteMediaPlayer interface so managed code can drive it
 * through IRemoteMediaPlayer, and lets Java call back into managed implementations. Each outgoing
 * member resolves a JNI method ID once per instance against the object's runtime class, packs
 * arguments into a stack JValue array, calls Java and wraps the returned local reference, an
 * AsyncFuture for all but the two string getters. Each incoming path pairs a static cb_ delegate
 * cache, a handler factory and a static n_ callback that turns the managed result back into a JNI
 * handle. The constructor captures the global class reference every lookup needs, and Dispose
 * releases it.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Controller {
	/// <summary>
	/// Binds this class to the Java type name given. DoNotGenerateAcw means no Java-side wrapper
	/// class is generated for it, so the Java object must already exist and is handed in by handle.
	/// </summary>
	[Register ("com/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer", DoNotGenerateAcw = true)]
	internal class IRemoteMediaPlayerInvoker : global::Java.Lang.Object, IRemoteMediaPlayer
	{
		/// <summary>
		/// Describes the Java RemoteMediaPlayer type to the runtime and backs JniPeerMembers,
		/// ThresholdType and java_class_ref. Because it is static, every invoker instance shares
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer", typeof (IRemoteMediaPlayerInvoker));

		/// <summary>
		/// Handle of the interface class itself. Only Validate uses it, to check that an incoming
		/// object implements RemoteMediaPlayer; method lookups use the per-instance class_ref
		/// instead.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hidden from the debugger and from editor completion. It hands the shared member
		/// description to the base class so that class can resolve the Java type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's own runtime class, captured in the constructor, not the
		/// interface class. After Dispose it is IntPtr.Zero.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type the runtime pairs with this peer, read from _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the concrete class of the wrapped object. Every GetMethodID below
		/// resolves against it, so the IDs found belong to the actual implementation. It is set
		/// once in the constructor and freed in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a Java handle as IRemoteMediaPlayer. With
		/// TransferLocalRef the caller's local reference is taken over; with DoNotTransfer it is
		/// left for the caller to release.
		/// </summary>
		public static IRemoteMediaPlayer GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so the type check happens before any wrapper
		/// state exists. An object of another class fails with InvalidCastException, and the
		/// message names its actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.amazon.whisperplay.fling.media.controller.RemoteMediaPlayer'.");
			return handle;
		}

		/// <summary>
		/// Frees the global class reference before the base class releases the object handle.
		/// Zeroing class_ref after deletion makes a second Dispose skip DeleteGlobalRef, so the
		/// reference is never deleted twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// handle must refer to an instance of RemoteMediaPlayer, or Validate throws before the
		/// base constructor runs. Ownership of the handle follows transfer as the base class
		/// applies it.
		/// </summary>
		public IRemoteMediaPlayerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only until the current native
			// frame returns. It is promoted to a global reference so later method lookups can
			// still use it. The local copy is then deleted so it does not keep a slot in the local
			// reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (this.Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed getDuration path. The delegate is created on
		/// first request and then reused by every instance, because the field is static.
		/// </summary>
		static Delegate cb_getDuration;
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDuration));
			return cb_getDuration;
		}

		/// <summary>
		/// Receives the JNI environment and the Java this. DoNotTransfer is used because the caller
		/// keeps that reference for the duration of the call. The future the managed implementation
		/// returns goes back as a new local reference, which Java then owns.
		/// </summary>
		static IntPtr n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Duration);
		}

		/// <summary>
		/// Per-instance cache of the getDuration method ID; IntPtr.Zero means it has not been
		/// looked up yet. The field is not static because each invoker resolves the ID against its
		/// own class_ref.
		/// </summary>
		IntPtr id_getDuration;
		public IRemoteMediaPlayerAsyncFuture Duration {
			get {
				if (id_getDuration == IntPtr.Zero)
					id_getDuration = JNIEnv.GetMethodID (class_ref, "getDuration", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
				// CallObjectMethod yields a local reference, and TransferLocalRef lets the wrapper
				// take it over, so reading the property leaves no local reference behind. Each
				// read makes a fresh Java call; only the method ID is cached.
				return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_getDuration), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMediaInfo;
		static Delegate GetGetMediaInfoHandler ()
		{
			if (cb_getMediaInfo == null)
				cb_getMediaInfo = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetMediaInfo));
			return cb_getMediaInfo;
		}

		static IntPtr n_GetMediaInfo (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MediaInfo);
		}

		IntPtr id_getMediaInfo;
		/// <summary>
		/// Like Duration, this wraps a Java getter that returns an AsyncFuture rather than the
		/// media info itself.
		/// </summary>
		public IRemoteMediaPlayerAsyncFuture MediaInfo {
			get {
				if (id_getMediaInfo == IntPtr.Zero)
					id_getMediaInfo = JNIEnv.GetMethodID (class_ref, "getMediaInfo", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
				return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_getMediaInfo), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getName;
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetName));
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed string has no Java peer handle, so strings go back to Java as a new String
			// built by NewString instead of through ToLocalJniHandle.
			return JNIEnv.NewString (__this.Name);
		}

		IntPtr id_getName;
		public string Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// The Java String result is converted to a managed string, and TransferLocalRef
				// releases the local reference that CallObjectMethod returned.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (this.Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPosition;
		static Delegate GetGetPositionHandler ()
		{
			if (cb_getPosition == null)
				cb_getPosition = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPosition));
			return cb_getPosition;
		}

		static IntPtr n_GetPosition (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Position);
		}

		IntPtr id_getPosition;
		/// <summary>
		/// Same shape as Duration: a cached method ID, one Java call, and the returned future
		/// wrapped with TransferLocalRef.
		/// </summary>
		public IRemoteMediaPlayerAsyncFuture Position {
			get {
				if (id_getPosition == IntPtr.Zero)
					id_getPosition = JNIEnv.GetMethodID (class_ref, "getPosition", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
				return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_getPosition), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getStatus;
		static Delegate GetGetStatusHandler ()
		{
			if (cb_getStatus == null)
				cb_getStatus = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetStatus));
			return cb_getStatus;
		}

		static IntPtr n_GetStatus (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Status);
		}

		IntPtr id_getStatus;
		/// <summary>
		/// Status is also delivered as a future from getStatus, not as a direct value.
		/// </summary>
		public IRemoteMediaPlayerAsyncFuture Status {
			get {
				if (id_getStatus == IntPtr.Zero)
					id_getStatus = JNIEnv.GetMethodID (class_ref, "getStatus", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
				return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_getStatus), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUniqueIdentifier;
		static Delegate GetGetUniqueIdentifierHandler ()
		{
			if (cb_getUniqueIdentifier == null)
				cb_getUniqueIdentifier = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetUniqueIdentifier));
			return cb_getUniqueIdentifier;
		}

		static IntPtr n_GetUniqueIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.UniqueIdentifier);
		}

		IntPtr id_getUniqueIdentifier;
		public string UniqueIdentifier {
			get {
				if (id_getUniqueIdentifier == IntPtr.Zero)
					id_getUniqueIdentifier = JNIEnv.GetMethodID (class_ref, "getUniqueIdentifier", "()Ljava/lang/String;");
				// Same conversion as Name: the result is a Java String turned into a managed
				// string, with its local reference released.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (this.Handle, id_getUniqueIdentifier), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getVolume;
		static Delegate GetGetVolumeHandler ()
		{
			if (cb_getVolume == null)
				cb_getVolume = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetVolume));
			return cb_getVolume;
		}

		static IntPtr n_GetVolume (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Volume);
		}

		IntPtr id_getVolume;
		/// <summary>
		/// The getter returns a future for the volume. The SetVolume method further down sends a
		/// double the other way.
		/// </summary>
		public IRemoteMediaPlayerAsyncFuture Volume {
			get {
				if (id_getVolume == IntPtr.Zero)
					id_getVolume = JNIEnv.GetMethodID (class_ref, "getVolume", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
				return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_getVolume), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_;
		static Delegate GetAddStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_Handler ()
		{
			if (cb_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ == null)
				cb_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_AddStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_));
			return cb_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_;
		}

		static IntPtr n_AddStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java listener is wrapped without taking ownership, since Java still holds
			// native_p0 during the callback.
			var p0 = global::Java.Lang.Object.GetObject<Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddStatusListener (p0));
		}

		IntPtr id_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_;
		public unsafe IRemoteMediaPlayerAsyncFuture AddStatusListener (Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListener p0)
		{
			if (id_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ == IntPtr.Zero)
				id_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ = JNIEnv.GetMethodID (class_ref, "addStatusListener", "(Lcom/amazon/whisperplay/fling/media/service/CustomMediaPlayer$StatusListener;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			// One stack-allocated JValue slot per Java parameter, so nothing needs freeing
			// afterwards. A null listener goes through as IntPtr.Zero, which Java receives as
			// null.
			JValue* __args = stackalloc JValue [1];
			// A non-null p0 must derive from Java.Lang.Object; otherwise the cast throws
			// InvalidCastException before Java is called.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_addStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_isMimeTypeSupported_Ljava_lang_String_;
		static Delegate GetIsMimeTypeSupported_Ljava_lang_String_Handler ()
		{
			if (cb_isMimeTypeSupported_Ljava_lang_String_ == null)
				cb_isMimeTypeSupported_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_IsMimeTypeSupported_Ljava_lang_String_));
			return cb_isMimeTypeSupported_Ljava_lang_String_;
		}

		static IntPtr n_IsMimeTypeSupported_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java string is read without taking ownership, because the caller keeps
			// native_p0.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IsMimeTypeSupported (p0));
		}

		IntPtr id_isMimeTypeSupported_Ljava_lang_String_;
		public unsafe IRemoteMediaPlayerAsyncFuture IsMimeTypeSupported (string p0)
		{
			if (id_isMimeTypeSupported_Ljava_lang_String_ == IntPtr.Zero)
				id_isMimeTypeSupported_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isMimeTypeSupported", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			// NewString creates a local reference that this method owns. The Java call still reads
			// that reference, so it must stay alive until CallObjectMethod returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			IRemoteMediaPlayerAsyncFuture __ret = global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_isMimeTypeSupported_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleted only after the result is stored in __ret. Without this step, each call would
			// leave one local reference behind until the native frame ends.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_isMute;
		static Delegate GetIsMuteHandler ()
		{
			if (cb_isMute == null)
				cb_isMute = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_IsMute));
			return cb_isMute;
		}

		static IntPtr n_IsMute (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IsMute ());
		}

		IntPtr id_isMute;
		/// <summary>
		/// Returns a future for the mute state rather than a bool, like the getters above.
		/// </summary>
		public IRemoteMediaPlayerAsyncFuture IsMute ()
		{
			if (id_isMute == IntPtr.Zero)
				id_isMute = JNIEnv.GetMethodID (class_ref, "isMute", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_isMute), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_pause;
		static Delegate GetPauseHandler ()
		{
			if (cb_pause == null)
				cb_pause = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_Pause));
			return cb_pause;
		}

		static IntPtr n_Pause (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Pause ());
		}

		IntPtr id_pause;
		/// <summary>
		/// Pause, Play and Stop share one shape: no arguments, a cached method ID, and one Java
		/// call whose future is wrapped with TransferLocalRef.
		/// </summary>
		public IRemoteMediaPlayerAsyncFuture Pause ()
		{
			if (id_pause == IntPtr.Zero)
				id_pause = JNIEnv.GetMethodID (class_ref, "pause", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_pause), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_play;
		static Delegate GetPlayHandler ()
		{
			if (cb_play == null)
				cb_play = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_Play));
			return cb_play;
		}

		static IntPtr n_Play (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Play ());
		}

		IntPtr id_play;
		public IRemoteMediaPlayerAsyncFuture Play ()
		{
			if (id_play == IntPtr.Zero)
				id_play = JNIEnv.GetMethodID (class_ref, "play", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_play), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_;
		static Delegate GetRemoveStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_Handler ()
		{
			if (cb_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ == null)
				cb_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_RemoveStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_));
			return cb_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_;
		}

		static IntPtr n_RemoveStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The mirror of AddStatusListener: the Java listener is wrapped without ownership
			// before the managed method is called.
			var p0 = global::Java.Lang.Object.GetObject<Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RemoveStatusListener (p0));
		}

		IntPtr id_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_;
		public unsafe IRemoteMediaPlayerAsyncFuture RemoveStatusListener (Com.Amazon.Whisperplay.Fling.Media.Service.ICustomMediaPlayerStatusListener p0)
		{
			if (id_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ == IntPtr.Zero)
				id_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_ = JNIEnv.GetMethodID (class_ref, "removeStatusListener", "(Lcom/amazon/whisperplay/fling/media/service/CustomMediaPlayer$StatusListener;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			JValue* __args = stackalloc JValue [1];
			// As in AddStatusListener, a null listener is sent as IntPtr.Zero, and a non-null one
			// must be a Java.Lang.Object for the cast to succeed.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_removeStatusListener_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_StatusListener_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J;
		static Delegate GetSeek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_JHandler ()
		{
			if (cb_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J == null)
				cb_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLJ_L (n_Seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J));
			return cb_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J;
		}

		static IntPtr n_Seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The seek mode arrives as a Java object and is wrapped as
			// CustomMediaPlayerPlayerSeekMode without taking ownership.
			var p0 = global::Java.Lang.Object.GetObject<Com.Amazon.Whisperplay.Fling.Media.Service.CustomMediaPlayerPlayerSeekMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Seek (p0, p1));
		}

		IntPtr id_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J;
		public unsafe IRemoteMediaPlayerAsyncFuture Seek (Com.Amazon.Whisperplay.Fling.Media.Service.CustomMediaPlayerPlayerSeekMode p0, long p1)
		{
			if (id_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J == IntPtr.Zero)
				id_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J = JNIEnv.GetMethodID (class_ref, "seek", "(Lcom/amazon/whisperplay/fling/media/service/CustomMediaPlayer$PlayerSeekMode;J)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			// Two slots, matching the (object, J) signature, where J is a JNI long. For example,
			// Seek(mode, 5000) sends mode's handle in slot 0 and 5000 unchanged in slot 1; a null
			// mode becomes IntPtr.Zero.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1);
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_seek_Lcom_amazon_whisperplay_fling_media_service_CustomMediaPlayer_PlayerSeekMode_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_sendCommand_Ljava_lang_String_;
		static Delegate GetSendCommand_Ljava_lang_String_Handler ()
		{
			if (cb_sendCommand_Ljava_lang_String_ == null)
				cb_sendCommand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SendCommand_Ljava_lang_String_));
			return cb_sendCommand_Ljava_lang_String_;
		}

		static IntPtr n_SendCommand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SendCommand (p0));
		}

		IntPtr id_sendCommand_Ljava_lang_String_;
		/// <summary>
		/// Same string-argument pattern as IsMimeTypeSupported: the local String is created before
		/// the call and deleted after the result is wrapped.
		/// </summary>
		public unsafe IRemoteMediaPlayerAsyncFuture SendCommand (string p0)
		{
			if (id_sendCommand_Ljava_lang_String_ == IntPtr.Zero)
				id_sendCommand_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendCommand", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			IRemoteMediaPlayerAsyncFuture __ret = global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_sendCommand_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ;
		static Delegate GetSetMediaSource_Ljava_lang_String_Ljava_lang_String_ZZHandler ()
		{
			if (cb_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ == null)
				cb_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLZZ_L (n_SetMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ));
			return cb_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ;
		}

		/// <summary>
		/// The two strings are read without taking ownership. The two bools arrive as plain values
		/// and pass straight through to the managed SetMediaSource.
		/// </summary>
		static IntPtr n_SetMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2, bool p3)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetMediaSource (p0, p1, p2, p3));
		}

		IntPtr id_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ;
		public unsafe IRemoteMediaPlayerAsyncFuture SetMediaSource (string p0, string p1, bool p2, bool p3)
		{
			if (id_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ == IntPtr.Zero)
				id_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ = JNIEnv.GetMethodID (class_ref, "setMediaSource", "(Ljava/lang/String;Ljava/lang/String;ZZ)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			// Both strings are created before the argument array and deleted after the call. With
			// two string arguments, two local references exist during the Java call and none after
			// it returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The four slots follow the Java parameter order. If they were misordered, Java would
			// receive values of the wrong types.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			IRemoteMediaPlayerAsyncFuture __ret = global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_setMediaSource_Ljava_lang_String_Ljava_lang_String_ZZ, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static Delegate cb_setMute_Z;
		static Delegate GetSetMute_ZHandler ()
		{
			if (cb_setMute_Z == null)
				cb_setMute_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_L (n_SetMute_Z));
			return cb_setMute_Z;
		}

		/// <summary>
		/// A boolean argument arrives as a plain bool, so no conversion or ownership handling is
		/// needed before calling the managed SetMute.
		/// </summary>
		static IntPtr n_SetMute_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetMute (p0));
		}

		IntPtr id_setMute_Z;
		public unsafe IRemoteMediaPlayerAsyncFuture SetMute (bool p0)
		{
			if (id_setMute_Z == IntPtr.Zero)
				id_setMute_Z = JNIEnv.GetMethodID (class_ref, "setMute", "(Z)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_setMute_Z, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setPlayerStyle_Ljava_lang_String_;
		static Delegate GetSetPlayerStyle_Ljava_lang_String_Handler ()
		{
			if (cb_setPlayerStyle_Ljava_lang_String_ == null)
				cb_setPlayerStyle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetPlayerStyle_Ljava_lang_String_));
			return cb_setPlayerStyle_Ljava_lang_String_;
		}

		static IntPtr n_SetPlayerStyle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPlayerStyle (p0));
		}

		IntPtr id_setPlayerStyle_Ljava_lang_String_;
		public unsafe IRemoteMediaPlayerAsyncFuture SetPlayerStyle (string p0)
		{
			if (id_setPlayerStyle_Ljava_lang_String_ == IntPtr.Zero)
				id_setPlayerStyle_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPlayerStyle", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			// Same string pattern as SendCommand. The style string is passed exactly as given,
			// with no checking here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			IRemoteMediaPlayerAsyncFuture __ret = global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_setPlayerStyle_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_setPositionUpdateInterval_J;
		static Delegate GetSetPositionUpdateInterval_JHandler ()
		{
			if (cb_setPositionUpdateInterval_J == null)
				cb_setPositionUpdateInterval_J = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPJ_L (n_SetPositionUpdateInterval_J));
			return cb_setPositionUpdateInterval_J;
		}

		/// <summary>
		/// The long argument reaches the managed implementation as is; no handle is involved.
		/// </summary>
		static IntPtr n_SetPositionUpdateInterval_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPositionUpdateInterval (p0));
		}

		IntPtr id_setPositionUpdateInterval_J;
		public unsafe IRemoteMediaPlayerAsyncFuture SetPositionUpdateInterval (long p0)
		{
			if (id_setPositionUpdateInterval_J == IntPtr.Zero)
				id_setPositionUpdateInterval_J = JNIEnv.GetMethodID (class_ref, "setPositionUpdateInterval", "(J)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_setPositionUpdateInterval_J, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setVolume_D;
		static Delegate GetSetVolume_DHandler ()
		{
			if (cb_setVolume_D == null)
				cb_setVolume_D = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPD_L (n_SetVolume_D));
			return cb_setVolume_D;
		}

		/// <summary>
		/// The double argument passes straight to the managed SetVolume, and its future goes back
		/// as a local reference.
		/// </summary>
		static IntPtr n_SetVolume_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetVolume (p0));
		}

		IntPtr id_setVolume_D;
		public unsafe IRemoteMediaPlayerAsyncFuture SetVolume (double p0)
		{
			if (id_setVolume_D == IntPtr.Zero)
				id_setVolume_D = JNIEnv.GetMethodID (class_ref, "setVolume", "(D)Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_setVolume_D, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_stop;
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_Stop));
			return cb_stop;
		}

		static IntPtr n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<IRemoteMediaPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Stop ());
		}

		IntPtr id_stop;
		/// <summary>
		/// Stop follows the Pause shape: no arguments, and the returned future is wrapped with
		/// TransferLocalRef like every other result in this class.
		/// </summary>
		public IRemoteMediaPlayerAsyncFuture Stop ()
		{
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer$AsyncFuture;");
			return global::Java.Lang.Object.GetObject<IRemoteMediaPlayerAsyncFuture> (JNIEnv.CallObjectMethod (this.Handle, id_stop), JniHandleOwnership.TransferLocalRef);
		}
	}
}
