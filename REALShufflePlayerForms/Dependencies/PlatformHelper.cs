/*
 * Runs interactive sign-in flows and supplies platform authentication objects. AuthGoogleDrive
 * builds an OAuth2 authenticator, shows it through the Xamarin.Auth login presenter, and turns the
 * authenticator's Completed or Error event into one awaited GoogleToken, or null when sign-in does
 * not succeed. The Microsoft Graph methods either build an MSAL public client or pass the work to
 * the platform's IPlatformService through the DependencyService.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Shared;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Auth.Presenters;
using Xamarin.Forms;
using Microsoft.Identity.Client;
using REALShufflePlayer.Shared.Models.Api;

namespace REALShufflePlayer.Forms.Dependencies
{
	public class PlatformHelper : IPlatformHelper
	{
		/// <summary>
		/// Holds the authenticator only while a Google login is running. It is set at the start of
		/// AuthGoogleDrive and set back to null once a result arrives.
		/// </summary>
		public static OAuth2Authenticator GoogleDriveOAuth2Authenticator { get; private set; }

		public async Task<GoogleToken> AuthGoogleDrive(string clientId, string scope, string authEndpoint, string tokenEndpoint, string redirectUri)
		{
			GoogleDriveOAuth2Authenticator = new OAuth2Authenticator(
				clientId,
				"",
				scope,
				new Uri(authEndpoint),
				new Uri(redirectUri),
				new Uri(tokenEndpoint),
				null,
				true)
			{
				AllowCancel = true,
				ShowErrors = false,
				ClearCookiesBeforeLogin = false
			};

			var tcs = new TaskCompletionSource<GoogleToken>();

			// Every outcome goes through TrySetResult, so whichever event fires first decides the
			// result and any later call is ignored.
			GoogleDriveOAuth2Authenticator.Completed += (o, args) =>
			{
				if (args.IsAuthenticated)
				{
					// Converts the account's property dictionary to JSON and back, so each entry
					// fills the GoogleToken member whose name matches its key.
					var googleToken = JsonConvert.DeserializeObject<GoogleToken>(JsonConvert.SerializeObject(args.Account.Properties));
					// Records when the token was received.
					googleToken.CreatedTimeUtc = DateTimeOffset.UtcNow;
					tcs.TrySetResult(googleToken);
				}
				else
				{
					GoogleDriveOAuth2Authenticator.OnCancelled();
					tcs.TrySetResult(null);
				}
			};
			GoogleDriveOAuth2Authenticator.Error += (o, args) =>
			{
				DebugHelper.Report(new Exception("Error authenticating with Google using Oauth2! Message: " + args.Message));
				tcs.TrySetResult(null);
			};

			OAuthLoginPresenter presenter = new OAuthLoginPresenter();
			presenter.Login(GoogleDriveOAuth2Authenticator);

			// Waits for one of the event handlers to complete the source. Because of
			// ConfigureAwait(false), the rest of the method may continue on a thread-pool thread.
			var result = await Task.Run(async () => await tcs.Task.ConfigureAwait(false)).ConfigureAwait(false);
			GoogleDriveOAuth2Authenticator = null;

			return result;
		}

		[Localizable(false)]
		public IPublicClientApplication CreateGraphClient(string clientId, string tenant)
		{
			// Builds an MSAL public client with a fixed redirect URI and the iOS keychain group
			// used for its token cache.
			return PublicClientApplicationBuilder.Create(clientId)
				.WithRedirectUri("msal00000000-0000-0000-0000-000000000000://auth")
				.WithIosKeychainSecurityGroup("com.microsoft.adalcache")
				.Build();
		}
		public (string, string) GetGoogleAuthParameters()
		{
			return DependencyService.Get<IPlatformService>().GetGoogleAuthParameters();
		}

		public async Task<AuthenticationResult> GetGraphAuth(string[] scopes)
		{
			return await DependencyService.Get<IPlatformService>().GetGraphAuthentication(scopes);
		}

		public void OnAuthResponse(Uri authorizationResponse)
		{
		}
	}
}
