using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Microsoft.Identity.Client;
using Plugin.CurrentActivity;
using Plugin.MediaManager;
using Plugin.MediaManager.Abstractions;
using REALShufflePlayer.Forms.Droid.HybridPlayer;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Shared.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Dependency(typeof(REALShufflePlayer.Forms.Droid.Dependencies.PlatformService))]
namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    /// <summary>
    /// The Android side of the hooks the shared app cannot implement itself.
    /// </summary>
    public class PlatformService : IPlatformService
    {
        private static HybridSpotifyPlayer s_spotifyPlayer;

        /// <summary>
        /// The activity draws below the system bars, so the shared layout needs no extra padding.
        /// </summary>
        public Thickness BottomAreaPadding() => new Thickness(0);

        public Thickness FullAreaPadding() => new Thickness(0);

        public Thickness TopAreaPadding() => new Thickness(0);

        /// <summary>
        /// Interactive Microsoft sign-in with the current activity as parent; it completes through
        /// AuthenticationContinuationHelper in MainActivity.OnActivityResult.
        /// </summary>
        public async Task<AuthenticationResult> GetGraphAuthentication(string[] scopes)
        {
            return await OneDriveService.IdentityClientApp.AcquireTokenInteractive(scopes).ExecuteAsync();
        }

        public TranslateLanguage GetLanguage()
        {
            switch (Java.Util.Locale.Default.Language)
            {
                case "en": return TranslateLanguage.English;
                case "de": return TranslateLanguage.German;
                case "tr": return TranslateLanguage.Turkish;
                case "es": return TranslateLanguage.Spanish;
                case "fr": return TranslateLanguage.French;
                case "it": return TranslateLanguage.Italian;
                default: return TranslateLanguage.Default;
            }
        }

        public IMediaManager GetMediaManager() => CrossMediaManager.Current;

        public IHybridPlayerPlayer GetSpotifyHybridPlayer()
        {
            return s_spotifyPlayer ?? (s_spotifyPlayer = new HybridSpotifyPlayer());
        }

        public bool IsMediaManagerInitialized() => CrossMediaManager.Current.IsAudioPlayerInitalized;

        /// <summary>
        /// Asks for the colour as a hex code, starting from the current one; an empty answer picks
        /// the default colour and cancelling keeps the current one.
        /// </summary>
        public async Task<Color?> PickColor(Color initialColor, Color defaultColor, Action<Color> changeAction)
        {
            var result = await UserDialogs.Instance.PromptAsync(new PromptConfig
            {
                Title = Strings.ChangeColorButton_Content,
                Placeholder = initialColor.ToHex(),
                OkText = Strings.OK,
                CancelText = Strings.Cancel
            });

            if (!result.Ok)
                return null;

            var color = string.IsNullOrWhiteSpace(result.Text) ? defaultColor : Color.FromHex(result.Text.Trim());
            changeAction?.Invoke(color);
            return color;
        }

        /// <summary>
        /// Lock-screen art and the headset and Bluetooth auto-start receivers belong to the media
        /// notification and broadcast receivers of a device; this build registers none.
        /// </summary>
        public void SetPlatformSpecificPlayerSettings(bool showFullscreenAlbumArtInLockscreen, bool autoPlayHeadset, bool autoPlayBluetooth)
        {
        }

        /// <summary>
        /// The duration is in milliseconds, as HybridExoPlayer counts it.
        /// </summary>
        public void SetSmoothTransition(bool enable, int duration)
        {
            HybridExoPlayer.EnableSmoothTransitionOnMediaEnded = enable;
            HybridExoPlayer.MaximumTransitionDuration = duration;
        }

        public void SetStatusColor(Color color)
        {
            CrossCurrentActivity.Current.Activity?.Window?.SetStatusBarColor(color.ToAndroid());
        }

        public void ShowActionSheet(ActionSheetConfig config)
        {
            UserDialogs.Instance.ActionSheet(config);
        }

        public (string ClientId, string RedirectUri) GetGoogleAuthParameters()
        {
            return ("YOUR_GOOGLE_CLIENT_ID",
                "YOUR_GOOGLE_REDIRECT_URI");
        }

        public void SetUserTheme(OSAppTheme appTheme)
        {
            switch (appTheme)
            {
                case OSAppTheme.Light:
                    AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode = AndroidX.AppCompat.App.AppCompatDelegate.ModeNightNo;
                    break;
                case OSAppTheme.Dark:
                    AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode = AndroidX.AppCompat.App.AppCompatDelegate.ModeNightYes;
                    break;
                default:
                    AndroidX.AppCompat.App.AppCompatDelegate.DefaultNightMode = AndroidX.AppCompat.App.AppCompatDelegate.ModeNightFollowSystem;
                    break;
            }
        }
    }
}
