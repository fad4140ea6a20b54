/*
 * Exposes a Java discovery controller class and its nested listener interface to .NET code through
 * JNI. Managed calls to the constructor, Start and Stop turn their arguments into JNI values and
 * invoke the matching Java members through the shared peer-members table `_members`. In the other
 * direction, each static `n_*` method is the entry point Java uses when it calls a method that
 * managed code overrides or implements; its `Get*Handler` factory builds and caches the delegate,
 * and the `Register` attributes name that factory. `IDiscoveryListenerInvoker` wraps a Java object
 * that implements the listener interface, so managed code can call its three callbacks. The
 * invoker keeps a global reference to that object's runtime class and looks up each method ID only
 * the first time it is called.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Controller {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']"
	[global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/controller/DiscoveryController", DoNotGenerateAcw=true)]
	public class DiscoveryController : global::Java.Lang.Object {
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/interface[@name='IDiscoveryListener']"
		[Register ("com/amazon/whisperplay/fling/media/controller/DiscoveryController$IDiscoveryListener", "", "Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController/IDiscoveryListenerInvoker")]
		public interface IDiscoveryListener : IJavaObject, global::Java.Interop.IJavaPeerable, global::System.IDisposable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/interface[@name='IDiscoveryListener']/method[@name='discoveryFailure' and count(parameter)=0]"
			[Register ("discoveryFailure", "()V", "GetDiscoveryFailureHandler:Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController/IDiscoveryListenerInvoker, AmazonFlingBinding")]
			void DiscoveryFailure ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/interface[@name='IDiscoveryListener']/method[@name='playerDiscovered' and count(parameter)=1 and parameter[1][@type='com.amazon.whisperplay.fling.media.controller.RemoteMediaPlayer']]"
			[Register ("playerDiscovered", "(Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer;)V", "GetPlayerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController/IDiscoveryListenerInvoker, AmazonFlingBinding")]
			void PlayerDiscovered (global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/interface[@name='IDiscoveryListener']/method[@name='playerLost' and count(parameter)=1 and parameter[1][@type='com.amazon.whisperplay.fling.media.controller.RemoteMediaPlayer']]"
			[Register ("playerLost", "(Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer;)V", "GetPlayerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_Handler:Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController/IDiscoveryListenerInvoker, AmazonFlingBinding")]
			void PlayerLost (global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer p0);
		}

		/// <summary>
		/// Wraps a Java listener instance as `IDiscoveryListener`; the interface's `Register`
		/// attribute names this type as its invoker, so the runtime uses it whenever a Java
		/// listener object reaches managed code without a managed peer.
		/// </summary>
		[global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/controller/DiscoveryController$IDiscoveryListener", DoNotGenerateAcw=true)]
		internal class IDiscoveryListenerInvoker : global::Java.Lang.Object, IDiscoveryListener {

			/// <summary>
			/// Keyed by the JNI name of the listener interface; `java_class_ref` and
			/// `JniPeerMembers` both read from it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/whisperplay/fling/media/controller/DiscoveryController$IDiscoveryListener", typeof (IDiscoveryListenerInvoker));

			/// <summary>
			/// This is the interface's class handle, not the wrapped object's concrete class, so
			/// `Validate` uses it to check that a handle implements the interface at all.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object, taken in the
			/// constructor. Method-ID lookups and `ThresholdClass` use it, and `Dispose` releases
			/// it.
			/// </summary>
			IntPtr class_ref;

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Returns the runtime class held in `class_ref` rather than the interface class,
				// so base-class dispatch resolves against the actual implementation.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the managed peer already registered for `handle`, or a new wrapper;
			/// `transfer` states whether the caller's reference passes to that object.
			/// </summary>
			public static new IDiscoveryListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<DiscoveryController.IDiscoveryListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor initializer, before the base constructor takes the
			/// handle. A handle whose object does not implement the interface throws
			/// `InvalidCastException` naming its actual Java class, and no wrapper is built.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance (handle), "com.amazon.whisperplay.fling.media.controller.DiscoveryController.IDiscoveryListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once and zeroes the field, so a second `Dispose`
			/// does not free it twice; the base class then releases the object handle itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IDiscoveryListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// `GetObjectClass` returns a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference so later calls on other frames or
				// threads can use it, and the local one is freed at once.
				var lref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (lref);
				JNIEnv.DeleteLocalRef (lref);
			}
			/// <summary>
			/// Cached delegate for the `discoveryFailure` callback, built once on first request.
			/// These members are reached only through the names in `Register` attributes, which is
			/// why warning 0169 (unused member) is switched off around them.
			/// </summary>
			static Delegate cb_discoveryFailure;
			#pragma warning disable 0169
			static Delegate GetDiscoveryFailureHandler ()
			{
				if (cb_discoveryFailure == null)
					cb_discoveryFailure = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DiscoveryFailure);
				return cb_discoveryFailure;
			}

			/// <summary>
			/// Called from Java when `discoveryFailure` runs on a listener that has a managed
			/// implementation. It finds the managed peer for `native__this` without taking
			/// ownership of the reference, then dispatches to its `DiscoveryFailure`.
			/// </summary>
			static void n_DiscoveryFailure (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.DiscoveryFailure ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache for the method ID; it cannot be static because it is looked up on
			/// this object's own class. Zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_discoveryFailure;
			/// <summary>
			/// Calls the Java `discoveryFailure` on the wrapped object.
			/// </summary>
			public unsafe void DiscoveryFailure ()
			{
				if (id_discoveryFailure == IntPtr.Zero)
					id_discoveryFailure = JNIEnv.GetMethodID (class_ref, "discoveryFailure", "()V");
				JNIEnv.CallVoidMethod (Handle, id_discoveryFailure);
			}

			static Delegate cb_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_;
			#pragma warning disable 0169
			static Delegate GetPlayerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_Handler ()
			{
				if (cb_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ == null)
					cb_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PlayerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_);
				return cb_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_;
			}

			/// <summary>
			/// Entry point for Java's `playerDiscovered`. Both the listener and the player handles
			/// are borrowed (`DoNotTransfer`), so the Java side keeps ownership of its references.
			/// </summary>
			static void n_PlayerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer p0 = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.PlayerDiscovered (p0);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID for `playerDiscovered`, resolved against `class_ref` on first use, in the
			/// same way as `id_discoveryFailure`.
			/// </summary>
			IntPtr id_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_;
			public unsafe void PlayerDiscovered (global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer p0)
			{
				if (id_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ == IntPtr.Zero)
					id_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ = JNIEnv.GetMethodID (class_ref, "playerDiscovered", "(Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer;)V");
				// Builds a one-slot JNI argument array on the stack. A null player is passed as a
				// null Java reference. The cast requires any non-null player to derive from
				// `Java.Lang.Object`; otherwise it throws `InvalidCastException`.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod (Handle, id_playerDiscovered_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_, __args);
			}

			static Delegate cb_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_;
			#pragma warning disable 0169
			static Delegate GetPlayerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_Handler ()
			{
				if (cb_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ == null)
					cb_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PlayerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_);
				return cb_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_;
			}

			/// <summary>
			/// Entry point for Java's `playerLost`; it marshals its arguments in the same way as
			/// the `playerDiscovered` entry point.
			/// </summary>
			static void n_PlayerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer p0 = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.PlayerLost (p0);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached ID for `playerLost`; zero until the first call.
			/// </summary>
			IntPtr id_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_;
			public unsafe void PlayerLost (global::Com.Amazon.Whisperplay.Fling.Media.Controller.IRemoteMediaPlayer p0)
			{
				if (id_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ == IntPtr.Zero)
					id_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_ = JNIEnv.GetMethodID (class_ref, "playerLost", "(Lcom/amazon/whisperplay/fling/media/controller/RemoteMediaPlayer;)V");
				// A null player again becomes a null Java reference before the call to the wrapped
				// object's `playerLost`.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod (Handle, id_playerLost_Lcom_amazon_whisperplay_fling_media_controller_RemoteMediaPlayer_, __args);
			}

		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/constructor[@name='DiscoveryController' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe DiscoveryController (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already bound to this object, so a second
			// Java instance is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The `Context` handle is passed as the only constructor argument; a null context
				// becomes a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				// Creates the Java object for this managed type with the `(Context)` constructor
				// signature. The local reference it returns is taken into this object's ownership
				// by `SetHandle` before `FinishCreateInstance` completes the constructor call, so
				// the managed object is already bound to the Java instance at that point.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps `p0` reachable until the Java call has finished using its raw handle;
				// otherwise the collector could free it mid-call.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_start_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate that Java calls for the one-argument `start` when a managed
		/// subclass overrides `Start(IDiscoveryListener)`.
		/// </summary>
		static Delegate GetStart_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_Handler ()
		{
			if (cb_start_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_ == null)
				cb_start_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Start_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_);
			return cb_start_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_;
		}

		/// <summary>
		/// Converts the borrowed listener handle into its managed form, then calls the virtual
		/// `Start`, so a managed override runs.
		/// </summary>
		static void n_Start_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener p0 = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Start (p0);
		}
#pragma warning restore 0169

		static Delegate cb_start_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, build-once pattern for the two-argument `start`, using the three-pointer
		/// marshal delegate type.
		/// </summary>
		static Delegate GetStart_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_Handler ()
		{
			if (cb_start_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_ == null)
				cb_start_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Start_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_);
			return cb_start_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_;
		}

		static void n_Start_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a .NET string without taking ownership of the Java
			// reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener p1 = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Start (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_stop;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the delegate for `stop` overrides.
		/// </summary>
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Stop);
			return cb_stop;
		}

		/// <summary>
		/// Resolves the managed peer for `native__this` and runs its `Stop`, including any
		/// override.
		/// </summary>
		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Used when an existing Java object is wrapped rather than created; `transfer` decides who
		/// owns `javaReference`.
		/// </summary>
		protected DiscoveryController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/method[@name='start' and count(parameter)=1 and parameter[1][@type='com.amazon.whisperplay.fling.media.controller.DiscoveryController.IDiscoveryListener']]"
		[Register ("start", "(Lcom/amazon/whisperplay/fling/media/controller/DiscoveryController$IDiscoveryListener;)V", "GetStart_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_Handler")]
		public virtual unsafe void Start (global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is passed as a null Java reference. A non-null listener must
				// derive from `Java.Lang.Object`, because its handle is read through that cast.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The method is looked up through `_members` by its name-and-signature key and
				// invoked on this object's Java instance.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("start.(Lcom/amazon/whisperplay/fling/media/controller/DiscoveryController$IDiscoveryListener;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/method[@name='start' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.amazon.whisperplay.fling.media.controller.DiscoveryController.IDiscoveryListener']]"
		[Register ("start", "(Ljava/lang/String;Lcom/amazon/whisperplay/fling/media/controller/DiscoveryController$IDiscoveryListener;)V", "GetStart_Ljava_lang_String_Lcom_amazon_whisperplay_fling_media_controller_DiscoveryController_IDiscoveryListener_Handler")]
		public virtual unsafe void Start (string p0, global::Com.Amazon.Whisperplay.Fling.Media.Controller.DiscoveryController.IDiscoveryListener p1)
		{
			// Creates a local Java string for `p0`. The `finally` block deletes that reference
			// even if the call throws, so the local-reference table does not fill up on repeated
			// calls.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The listener goes in the second slot, after the string, matching the order of
				// the Java signature.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("start.(Ljava/lang/String;Lcom/amazon/whisperplay/fling/media/controller/DiscoveryController$IDiscoveryListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the listener reachable until the Java call has returned.
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.controller']/class[@name='DiscoveryController']/method[@name='stop' and count(parameter)=0]"
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual unsafe void Stop ()
		{
			// `stop` takes no arguments, so a null argument pointer is passed with its key.
			const string __id = "stop.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// One table per class, shared by all instances; it resolves the Java class and caches
		/// method lookups for the constructor, `Start` and `Stop`.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/whisperplay/fling/media/controller/DiscoveryController", typeof (DiscoveryController));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Unlike the invoker, this returns the declared Java class from `_members` rather than
			// the object's runtime class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Gives other code in the assembly the same class handle that `ThresholdClass` returns,
		/// without needing an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
	}
}
