/*
 * Adapts the Java listener callbacks to .NET events. A Java peer object is created for this class,
 * and each callback it receives is forwarded to the matching EventHandler field, with the stored
 * sender and a new EventArgs.
 */
using System;

namespace Com.Google.Android.Exoplayer2.Ext.Cast {
	[global::Android.Runtime.RegisterAttribute ("mono/com/google/android/exoplayer2/ext/cast/SessionAvailabilityListenerImplementor")]
	internal sealed class ISessionAvailabilityListenerImplementor : global::Java.Lang.Object, global::Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListener {

		object sender;

		public ISessionAvailabilityListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/android/exoplayer2/ext/cast/SessionAvailabilityListenerImplementor", "()V"),
				global::Android.Runtime.JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public EventHandler OnCastSessionAvailableHandler;
		public void OnCastSessionAvailable () {
			// If no handler is attached, nothing happens, because the null-conditional call skips
			// the invoke.
			OnCastSessionAvailableHandler?.Invoke (sender, new EventArgs ());
		}

		public EventHandler OnCastSessionUnavailableHandler;
		public void OnCastSessionUnavailable () {
			OnCastSessionUnavailableHandler?.Invoke (sender, new EventArgs ());
		}

		internal static bool __IsEmpty (ISessionAvailabilityListenerImplementor value)
		{
			// True only when both handler fields are null, so the listener would forward nothing.
			return value.OnCastSessionAvailableHandler == null && value.OnCastSessionUnavailableHandler == null;
		}
	}
}
