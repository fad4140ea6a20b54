using Android.Runtime;
using Java.Interop;
namespace Com.Google.Android.Exoplayer2.Ext.Cast {
    /// <summary>A listener for changes to the availability of a Cast session.</summary>
    [global::Android.Runtime.RegisterAttribute("com/google/android/exoplayer2/ext/cast/SessionAvailabilityListener", "", "Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListenerInvoker")]
    public interface ISessionAvailabilityListener : global::Android.Runtime.IJavaObject, IJavaPeerable {
        /// <summary>Called when a cast session becomes available to the player.</summary>
        [global::Android.Runtime.RegisterAttribute("onCastSessionAvailable", "()V", "GetOnCastSessionAvailableHandler:Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListenerInvoker, ExoPlayer.Ext.Cast")]
        void OnCastSessionAvailable();

        /// <summary>Called when the cast session becomes unavailable.</summary>
        [global::Android.Runtime.RegisterAttribute("onCastSessionUnavailable", "()V", "GetOnCastSessionUnavailableHandler:Com.Google.Android.Exoplayer2.Ext.Cast.ISessionAvailabilityListenerInvoker, ExoPlayer.Ext.Cast")]
        void OnCastSessionUnavailable();

    }
}
