/*
 * Subclasses the Xamarin.Auth OAuth2 authenticator and adds one query parameter, show_dialog=true,
 * to the first authorization URL. Page handling is left entirely to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Auth;

namespace REALShufflePlayer.Forms.Helpers
{
	[Localizable(false)]
	public class SpotifyOAuth2Authenticator : OAuth2Authenticator
	{
		public SpotifyOAuth2Authenticator(string clientId, string clientSecret, string scope, Uri authorizeUrl, Uri redirectUrl, Uri accessTokenUrl, GetUsernameAsyncFunc getUsernameAsync = null, bool isUsingNativeUI = false) : base(clientId, clientSecret, scope, authorizeUrl, redirectUrl, accessTokenUrl, getUsernameAsync, isUsingNativeUI)
		{
		}

		protected override void OnCreatingInitialUrl(IDictionary<string, string> query)
		{
			// Adds the parameter to the query dictionary that the base class builds the initial
			// authorize URL from.
			query.Add("show_dialog", "true");
		}

		protected override void OnPageEncountered(Uri url, IDictionary<string, string> query, IDictionary<string, string> fragment)
		{
			base.OnPageEncountered(url, query, fragment);
		}
	}
}
