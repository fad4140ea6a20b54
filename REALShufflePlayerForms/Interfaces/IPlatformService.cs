/*
 * Declares the platform-specific services that the shared Forms code calls into: safe-area
 * paddings, Microsoft Graph sign-in through MSAL, the device language, the media manager and
 * Spotify player, a color picker, player and transition settings, the status color, action sheets,
 * Google sign-in parameters and the app theme.
 */
using Microsoft.Identity.Client;
using Plugin.MediaManager.Abstractions;
using REALShufflePlayer.Forms.Localization;
using Acr.UserDialogs;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
	public interface IPlatformService
	{
		Thickness BottomAreaPadding();
		Thickness FullAreaPadding();
		Task<AuthenticationResult> GetGraphAuthentication(string[] scopes);
		TranslateLanguage GetLanguage();
		IMediaManager GetMediaManager();
		IHybridPlayerPlayer GetSpotifyHybridPlayer();
		bool IsMediaManagerInitialized();
		Task<Color?> PickColor(Color initialColor, Color defaultColor, System.Action<Color> changeAction);
		void SetPlatformSpecificPlayerSettings(bool showFullscreenAlbumArtInLockscreen, bool autoPlayHeadset, bool autoPlayBluetooth);
		void SetSmoothTransition(bool enable, int duration);
		void SetStatusColor(Color color);
		void ShowActionSheet(ActionSheetConfig config);
		Thickness TopAreaPadding();
		(string ClientId, string RedirectUri) GetGoogleAuthParameters();
		void SetUserTheme(OSAppTheme appTheme);
	}
}
