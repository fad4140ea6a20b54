// Stand-in for the Android parts of the plugins and libraries the head starts: Plugin.Permissions and Plugin.CurrentActivity,
// Xamarin.Essentials.Platform, Xamarin.Auth's Android presenters, FFImageLoading's renderer and MSAL's continuation helper.
// Permissions are granted without asking and no browser sign-in runs here, so no request is ever pending for their callbacks.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
        public static CurrentActivityImplementation Current { get; } = new CurrentActivityImplementation();
    }

    /// <summary>The activity in front, as the application's lifecycle callbacks record it.</summary>
    public class CurrentActivityImplementation
    {
        public Activity Activity { get; set; }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace Xamarin.Auth
{
    public static class CustomTabsConfiguration
    {
        public static string CustomTabsClosingMessage { get; set; }
    }
}

namespace Xamarin.Auth.Presenters.XamarinAndroid
{
    public static class AuthenticationConfiguration
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}

namespace Microsoft.Identity.Client
{
    public static class AuthenticationContinuationHelper
    {
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Result resultCode, Intent data)
        {
        }
    }
}
