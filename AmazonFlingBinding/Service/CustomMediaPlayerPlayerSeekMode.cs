/*
 * Managed view of the Java enum CustomMediaPlayer.PlayerSeekMode. A shared peer-member table
 * resolves the Java class once, and each read of Absolute fetches that static enum constant
 * through JNI and wraps its handle in a managed instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='CustomMediaPlayer.PlayerSeekMode']"
	[global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/service/CustomMediaPlayer$PlayerSeekMode", DoNotGenerateAcw=true)]
	public sealed class CustomMediaPlayerPlayerSeekMode : global::Java.Lang.Enum {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/whisperplay/fling/media/service/CustomMediaPlayer$PlayerSeekMode", typeof (CustomMediaPlayerPlayerSeekMode));

		[Register ("Absolute")]
		public static global::Com.Amazon.Whisperplay.Fling.Media.Service.CustomMediaPlayerPlayerSeekMode Absolute {
			get {
				// The id is the Java field name, a dot, then the field's JNI type signature.
				const string __id = "Absolute.Lcom/amazon/whisperplay/fling/media/service/CustomMediaPlayer$PlayerSeekMode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference in __v to GetObject, which takes
				// ownership of it, so the getter does not release it.
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.CustomMediaPlayerPlayerSeekMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer says who releases
		/// javaReference.
		/// </summary>
		internal CustomMediaPlayerPlayerSeekMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
