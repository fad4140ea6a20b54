// Stand-in for Mono.Android: Android.OS Bundle, IBinder/Binder and Build.VERSION (the device reports Android 10, API 29).
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
    }

    [Register("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
    public interface IBinder : IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    [Register("android/os/Binder", DoNotGenerateAcw = true)]
    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        N = 24,
        Q = 29,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// This stub always reports API 29, whereas Android reports the device's real level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }
}
