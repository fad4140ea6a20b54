/*
 * Wraps a Java object that implements the listener interface so managed code can call it, and
 * registers the native callbacks that route Java calls into managed implementations. The
 * constructor checks the handle's class, then keeps a global reference to the object's class.
 * Method IDs are looked up from that reference on first call and cached per instance. The static
 * Get...Handler methods build each delegate once and reuse it. The n_ methods they wrap find the
 * managed peer from the Java handle and call its method. Dispose releases the class reference
 * before base disposal.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Ext.Cast
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2.ext.cast']/interface[@name='SessionAvailabilityListener']"
	[global::Android.Runtime.RegisterAttribute("com/google/android/exoplayer2/ext/cast/SessionAvailabilityListener", DoNotGenerateAcw=true)]
	internal class ISessionAvailabilityListenerInvoker : global::Java.Lang.Object, global::Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListener {

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/android/exoplayer2/ext/cast/SessionAvailabilityListener", typeof (ISessionAvailabilityListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static ISessionAvailabilityListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ISessionAvailabilityListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException when the object is not an instance of the listener
			// interface, before the base constructor takes ownership of the handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.exoplayer2.ext.cast.SessionAvailabilityListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference made by the constructor and zeroes it, so a
			// repeated Dispose does not delete it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISessionAvailabilityListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is promoted to a global one so it stays
			// valid beyond the current JNI frame, and then the local is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onCastSessionAvailable;
#pragma warning disable 0169
		static Delegate GetOnCastSessionAvailableHandler ()
		{
			if (cb_onCastSessionAvailable == null)
				cb_onCastSessionAvailable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCastSessionAvailable);
			return cb_onCastSessionAvailable;
		}

		static void n_OnCastSessionAvailable (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming reference owned by the JNI caller.
			global::Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListener __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCastSessionAvailable ();
		}
#pragma warning restore 0169

		IntPtr id_onCastSessionAvailable;
		public unsafe void OnCastSessionAvailable ()
		{
			// The method ID is resolved once against the object's concrete class, then reused for
			// later calls.
			if (id_onCastSessionAvailable == IntPtr.Zero)
				id_onCastSessionAvailable = JNIEnv.GetMethodID (class_ref, "onCastSessionAvailable", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onCastSessionAvailable);
		}

		static Delegate? cb_onCastSessionUnavailable;
#pragma warning disable 0169
		static Delegate GetOnCastSessionUnavailableHandler ()
		{
			if (cb_onCastSessionUnavailable == null)
				cb_onCastSessionUnavailable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCastSessionUnavailable);
			return cb_onCastSessionUnavailable;
		}

		static void n_OnCastSessionUnavailable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListener __this = global::Java.Lang.Object.GetObject<global::Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCastSessionUnavailable ();
		}
#pragma warning restore 0169

		IntPtr id_onCastSessionUnavailable;
		public unsafe void OnCastSessionUnavailable ()
		{
			if (id_onCastSessionUnavailable == IntPtr.Zero)
				id_onCastSessionUnavailable = JNIEnv.GetMethodID (class_ref, "onCastSessionUnavailable", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onCastSessionUnavailable);
		}

	}
}

/// <summary>
/// Signature shared by both native callbacks: the JNI environment pointer and the receiver's
/// handle, returning nothing.
/// </summary>
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
