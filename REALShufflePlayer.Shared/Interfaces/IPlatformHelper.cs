/*
 * Each platform supplies the sign-in flows, and shared code reaches them through
 * DependencyManager. GraphClientHelper does this for GetGraphAuth when silent acquisition fails.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using REALShufflePlayer.Shared.Models.Api;

namespace REALShufflePlayer.Shared.Interfaces
{
    /// <summary>
    /// Sign-in to the online sources, done by the platform.
    /// </summary>
    public interface IPlatformHelper
    {
        Task<GoogleToken> AuthGoogleDrive(string clientId, string scope, string authEndpoint, string tokenEndpoint, string redirectUri);

        IPublicClientApplication CreateGraphClient(string clientId, string tenant);

        (string ClientId, string RedirectUri) GetGoogleAuthParameters();

        /// <summary>
        /// GraphClientHelper maps a null result to a null token rather than an error.
        /// </summary>
        Task<AuthenticationResult> GetGraphAuth(string[] scopes);

        void OnAuthResponse(Uri authorizationResponse);
    }
}
