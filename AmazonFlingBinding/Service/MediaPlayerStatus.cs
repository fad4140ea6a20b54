/*
 * Wraps a Java media-player status class and its two nested Java enums so managed code can create,
 * read and change them through JNI. Every member routes through a static JniPeerMembers table,
 * _members, that is keyed by the Java class name. Getters and setters call the Java method by its
 * name and signature, and returned references are turned back into managed peers with GetObject.
 * In the other direction, each overridable property has a static n_ callback and a lazily built
 * delegate, which the runtime finds through the third argument of the Register attribute, so a
 * Java call reaches a managed override. The nested MediaCondition and MediaState types read their
 * constants from Java static fields on each access and offer ValueOf and Values as a Java enum
 * does.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Whisperplay.Fling.Media.Service {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is emitted for this type, because the
	/// Java class already exists. The attribute only maps this managed type to that Java name, so
	/// handles of that Java class are wrapped as MediaPlayerStatus.
	/// </summary>
	[global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/service/MediaPlayerStatus", DoNotGenerateAcw=true)]
	public class MediaPlayerStatus : global::Java.Lang.Object {


		/// <summary>
		/// Raw JNI class handle of the Java class, read from the shared _members table rather than
		/// looked up again. Being internal, it is meant for other binding code that needs the
		/// jclass directly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object the same static table that this class uses, so
			// method and field IDs are resolved against this Java class and cached once per type
			// rather than once per instance.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base runtime which Java class and managed
			// type this binding declares. The runtime compares them with an object's real type
			// when it dispatches calls on instances of managed subclasses.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped rather than created. The transfer argument
		/// decides whether this wrapper takes over the incoming JNI reference or leaves it to the
		/// caller.
		/// </summary>
		protected MediaPlayerStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java object from a state and a condition. Either argument may be null and
		/// is then passed to Java as a null reference, and the Java constructor decides whether
		/// that is accepted.
		/// </summary>
		[Register (".ctor", "(Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;)V", "")]
		public unsafe MediaPlayerStatus (global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState p0, global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI constructor signature: two object parameters, one of each nested enum type,
			// and a void return. It must match the Java constructor exactly or the method lookup
			// fails.
			const string __id = "(Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;)V";

			// A nonzero Handle means the Java object already exists and this constructor is
			// running only to attach its managed peer. Creating another object here would leave a
			// second, orphaned Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two argument slots on the stack, one per constructor parameter. A null enum
				// becomes IntPtr.Zero, the JNI null reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				// GetType() is passed instead of typeof(MediaPlayerStatus), so a managed subclass
				// is created through its own Java type and is not created as the base class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// TransferLocalRef makes this wrapper take the local reference from
				// StartCreateInstance and manage it from then on. The handle is bound before
				// FinishCreateInstance runs, so a Java callback during construction can already
				// find this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The argument slots hold only raw handles copied from p0 and p1. Without
				// KeepAlive the collector could finalize those wrappers, and release their Java
				// references, before the JNI calls above finish.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getCondition. It stays null until
		/// GetGetConditionHandler is first called, and is then reused for every later registration.
		/// </summary>
		static Delegate cb_getCondition;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Condition. The runtime calls it when it registers
		/// native methods for a managed subclass that overrides Condition, and the returned
		/// delegate becomes the JNI entry point.
		/// </summary>
		static Delegate GetGetConditionHandler ()
		{
			if (cb_getCondition == null)
				cb_getCondition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCondition);
			return cb_getCondition;
		}

		/// <summary>
		/// Entry point for Java calls to getCondition on a managed subclass. It finds the managed
		/// peer without taking over the borrowed this reference, reads the virtual Condition so any
		/// override runs, and returns the result as a new local reference for Java.
		/// </summary>
		static IntPtr n_GetCondition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Condition);
		}
#pragma warning restore 0169

#pragma warning disable 0649
		/// <summary>
		/// Calls Java getCondition through virtual dispatch. The returned local reference is handed
		/// to GetObject with TransferLocalRef, so the wrapper owns it and no local reference is
		/// left behind.
		/// </summary>
		public virtual unsafe global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition Condition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='getCondition' and count(parameter)=0]"
			[Register ("getCondition", "()Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;", "GetGetConditionHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCondition.()Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0649

		/// <summary>
		/// Cached delegate for Java calls to isMuteSet, built at most once through
		/// GetIsMuteSetHandler.
		/// </summary>
		static Delegate cb_isMuteSet;
#pragma warning disable 0169
		static Delegate GetIsMuteSetHandler ()
		{
			if (cb_isMuteSet == null)
				cb_isMuteSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMuteSet);
			return cb_isMuteSet;
		}

		/// <summary>
		/// Java-to-managed entry point for isMuteSet. It reads the virtual IsMuteSet property so
		/// that an override in a managed subclass supplies the answer, and returns it as a JNI
		/// boolean.
		/// </summary>
		static bool n_IsMuteSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMuteSet;
		}
#pragma warning restore 0169

#pragma warning disable 0649
		/// <summary>
		/// Reads the Java boolean isMuteSet. This value is separate from Mute, which is read
		/// through isMute, so the two can differ and neither property is computed from the other.
		/// </summary>
		public virtual unsafe bool IsMuteSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='isMuteSet' and count(parameter)=0]"
			[Register ("isMuteSet", "()Z", "GetIsMuteSetHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isMuteSet.()Z", this, null);
			}
		}
#pragma warning restore 0649

		static Delegate cb_isVolumeSet;
#pragma warning disable 0169
		static Delegate GetIsVolumeSetHandler ()
		{
			if (cb_isVolumeSet == null)
				cb_isVolumeSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsVolumeSet);
			return cb_isVolumeSet;
		}

		/// <summary>
		/// Java-to-managed entry point for isVolumeSet. It reads the virtual IsVolumeSet property,
		/// so a managed override supplies the value returned to Java.
		/// </summary>
		static bool n_IsVolumeSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsVolumeSet;
		}
#pragma warning restore 0169

#pragma warning disable 0649
		/// <summary>
		/// Reads the Java boolean isVolumeSet. It is kept apart from Volume, and no range or
		/// default is applied on this side.
		/// </summary>
		public virtual unsafe bool IsVolumeSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='isVolumeSet' and count(parameter)=0]"
			[Register ("isVolumeSet", "()Z", "GetIsVolumeSetHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isVolumeSet.()Z", this, null);
			}
		}
#pragma warning restore 0649

		static Delegate cb_isMute;
#pragma warning disable 0169
		static Delegate GetIsMuteHandler ()
		{
			if (cb_isMute == null)
				cb_isMute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMute);
			return cb_isMute;
		}

		/// <summary>
		/// Java's isMute is bound to the getter of the managed Mute property, so this callback
		/// reads Mute and not a property named IsMute.
		/// </summary>
		static bool n_IsMute (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Mute;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to setMute. The _Z suffix comes from the JNI signature of
		/// its single boolean parameter.
		/// </summary>
		static Delegate cb_setMute_Z;
#pragma warning disable 0169
		static Delegate GetSetMute_ZHandler ()
		{
			if (cb_setMute_Z == null)
				cb_setMute_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetMute_Z);
			return cb_setMute_Z;
		}

		/// <summary>
		/// Java-to-managed entry point for setMute. It assigns to the virtual Mute property, so a
		/// setter override in a managed subclass handles the Java call.
		/// </summary>
		static void n_SetMute_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Mute = p0;
		}
#pragma warning restore 0169

#pragma warning disable 0649
		/// <summary>
		/// Combines the two Java methods isMute and setMute into one property, each with its own
		/// Register attribute and handler. Overriding only one accessor leaves the other bound to
		/// the Java implementation.
		/// </summary>
		public virtual unsafe bool Mute {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='isMute' and count(parameter)=0]"
			[Register ("isMute", "()Z", "GetIsMuteHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isMute.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='setMute' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setMute", "(Z)V", "GetSetMute_ZHandler")]
			set {
				// One argument slot that carries the new value as a JNI boolean to setMute.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setMute.(Z)V", this, __args);
			}
		}
#pragma warning restore 0649

		static Delegate cb_getState;
#pragma warning disable 0169
		static Delegate GetGetStateHandler ()
		{
			if (cb_getState == null)
				cb_getState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetState);
			return cb_getState;
		}

		/// <summary>
		/// Java-to-managed entry point for getState. It returns the managed State value as a new
		/// local reference owned by the Java caller.
		/// </summary>
		static IntPtr n_GetState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.State);
		}
#pragma warning restore 0169

#pragma warning disable 0649
		/// <summary>
		/// Calls Java getState through virtual dispatch and wraps the result with TransferLocalRef,
		/// just as Condition does for getCondition.
		/// </summary>
		public virtual unsafe global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState State {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='getState' and count(parameter)=0]"
			[Register ("getState", "()Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;", "GetGetStateHandler")]
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getState.()Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning restore 0649

		static Delegate cb_getVolume;
#pragma warning disable 0169
		static Delegate GetGetVolumeHandler ()
		{
			if (cb_getVolume == null)
				cb_getVolume = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetVolume);
			return cb_getVolume;
		}

		/// <summary>
		/// Java-to-managed entry point for getVolume. It returns the double from the virtual Volume
		/// property unchanged.
		/// </summary>
		static double n_GetVolume (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Volume;
		}
#pragma warning restore 0169

		static Delegate cb_setVolume_D;
#pragma warning disable 0169
		static Delegate GetSetVolume_DHandler ()
		{
			if (cb_setVolume_D == null)
				cb_setVolume_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetVolume_D);
			return cb_setVolume_D;
		}

		/// <summary>
		/// Java-to-managed entry point for setVolume. The _D suffix is the JNI code for its double
		/// parameter. The value is passed on without any range check.
		/// </summary>
		static void n_SetVolume_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus __this = global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Volume = p0;
		}
#pragma warning restore 0169

#pragma warning disable 0649
		/// <summary>
		/// Maps Java getVolume and setVolume to one double property. No clamping or validation
		/// happens on the managed side, so any double, such as 1.5 or NaN, reaches Java unchanged.
		/// </summary>
		public virtual unsafe double Volume {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='getVolume' and count(parameter)=0]"
			[Register ("getVolume", "()D", "GetGetVolumeHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualDoubleMethod ("getVolume.()D", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus']/method[@name='setVolume' and count(parameter)=1 and parameter[1][@type='double']]"
			[Register ("setVolume", "(D)V", "GetSetVolume_DHandler")]
			set {
				// One argument slot that carries the new volume as a JNI double to setVolume.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVolume.(D)V", this, __args);
			}
		}
#pragma warning restore 0649

		/// <summary>
		/// Shared, per-type table of JNI lookups that every member above depends on. The class name
		/// string must match the Java class exactly, or each method and field lookup fails at the
		/// moment it is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/whisperplay/fling/media/service/MediaPlayerStatus", typeof (MediaPlayerStatus));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']"
		[global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition", DoNotGenerateAcw=true)]
		public sealed class MediaCondition : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/field[@name='ErrorChannel']"
			[Register ("ErrorChannel")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition ErrorChannel {
				// Every constant getter reads the Java static field again on each access and
				// caches nothing. GetObject with TransferLocalRef wraps the returned local
				// reference, so repeated reads do not leave references behind.
				get {
					// Field IDs use the form name, a dot, then the JNI type signature. This one
					// names the ErrorChannel field whose type is the nested MediaCondition class.
					const string __id = "ErrorChannel.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/field[@name='ErrorContent']"
			[Register ("ErrorContent")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition ErrorContent {
				get {
					const string __id = "ErrorContent.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/field[@name='ErrorUnknown']"
			[Register ("ErrorUnknown")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition ErrorUnknown {
				get {
					const string __id = "ErrorUnknown.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/field[@name='Good']"
			[Register ("Good")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition Good {
				get {
					// Good is read in the same way as the error and warning constants, and the
					// Java class decides its value.
					const string __id = "Good.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/field[@name='WarningBandwidth']"
			[Register ("WarningBandwidth")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition WarningBandwidth {
				get {
					const string __id = "WarningBandwidth.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/field[@name='WarningContent']"
			[Register ("WarningContent")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition WarningContent {
				get {
					const string __id = "WarningContent.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI class handle of the nested Java enum, taken from this type's own _members and
			/// not from the outer class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only binding code can wrap existing Java constants. Managed code cannot
			/// create new MediaCondition values, which keeps the set limited to those the Java enum
			/// defines.
			/// </summary>
			internal MediaCondition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;", "")]
			public static unsafe global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition ValueOf (string p0)
			{
				// Converts the managed name to a new Java string local reference. The finally
				// block deletes it, even when the Java call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls the static Java valueOf. If the name matches no constant, Java's enum
					// valueOf throws, and that exception reaches the caller here.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary string reference. Without this, repeated calls on one
					// long-lived native thread would fill its JNI local reference table.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaCondition']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;", "")]
			public static unsafe global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition[] Values ()
			{
				// Calls Java values(), which returns a new array each time. GetArray takes over
				// the local array reference and copies every element into a fresh managed array of
				// wrappers, so changing that array does not affect Java.
				return (global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaCondition));
			}

			/// <summary>
			/// This nested type has its own member table, separate from the outer class. The JNI
			/// name uses a dollar sign to join the outer and inner Java class names.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaCondition", typeof (MediaCondition));
		}


		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']"
		[global::Android.Runtime.Register ("com/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState", DoNotGenerateAcw=true)]
		public sealed class MediaState : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='Error']"
			[Register ("Error")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState Error {
				// MediaState constants follow the same pattern as MediaCondition: each access
				// reads the Java static field by its name and signature and wraps the local
				// reference it returns.
				get {
					const string __id = "Error.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='Finished']"
			[Register ("Finished")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState Finished {
				get {
					const string __id = "Finished.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='NoSource']"
			[Register ("NoSource")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState NoSource {
				get {
					const string __id = "NoSource.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='Paused']"
			[Register ("Paused")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState Paused {
				get {
					const string __id = "Paused.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='Playing']"
			[Register ("Playing")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState Playing {
				get {
					// Playing is read on every access like the other states. Wrappers from
					// separate reads are compared through Java equality and not through managed
					// reference identity.
					const string __id = "Playing.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='PreparingMedia']"
			[Register ("PreparingMedia")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState PreparingMedia {
				get {
					const string __id = "PreparingMedia.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='ReadyToPlay']"
			[Register ("ReadyToPlay")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState ReadyToPlay {
				get {
					const string __id = "ReadyToPlay.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/field[@name='Seeking']"
			[Register ("Seeking")]
			public static global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState Seeking {
				get {
					const string __id = "Seeking.Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI class handle of the nested state enum, read from the MediaState member table.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal for the same reason as in MediaCondition: only existing Java state
			/// constants are wrapped, and managed code adds no new ones.
			/// </summary>
			internal MediaState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;", "")]
			public static unsafe global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState ValueOf (string p0)
			{
				// Creates a temporary Java string for the constant name. The finally block below
				// releases it whether or not valueOf succeeds.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Static call to Java valueOf. An unknown name makes Java throw instead of
					// returning null.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary string's local reference once the call completes or
					// fails.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.whisperplay.fling.media.service']/class[@name='MediaPlayerStatus.MediaState']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;", "")]
			public static unsafe global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState[] Values ()
			{
				// Returns a new managed array that holds one wrapper per Java state constant, in
				// the order Java's values() gives them. The local array reference is handed to
				// GetArray.
				return (global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus.MediaState));
			}

			/// <summary>
			/// Member table for the nested state enum, keyed by its JNI name with a dollar sign
			/// separator. Every constant, ValueOf and Values call above resolves through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/whisperplay/fling/media/service/MediaPlayerStatus$MediaState", typeof (MediaState));
		}
	}
}
