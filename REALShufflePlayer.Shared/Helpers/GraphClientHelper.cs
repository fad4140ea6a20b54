/*
 * Gets a Microsoft Graph access token. The first cached account of
 * OneDriveService.IdentityClientApp is tried silently. If there is no account, or MSAL demands
 * user interaction, the platform's sign-in runs with the same scopes.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Shared.Helpers
{
    /// <summary>
    /// Access tokens for Microsoft Graph: silently from the token cache, else by the platform's
    /// interactive sign-in.
    /// </summary>
    public static class GraphClientHelper
    {
        private static readonly string[] s_scopes = { "User.Read", "Files.ReadWrite.All" };

        public static async Task<string> GetTokenForUserAsync()
        {
            var accounts = await OneDriveService.IdentityClientApp.GetAccountsAsync();
            var account = accounts.FirstOrDefault();
            if (account != null)
            {
                try
                {
                    var silent = await OneDriveService.IdentityClientApp.AcquireTokenSilent(s_scopes, account).ExecuteAsync();
                    return silent.AccessToken;
                }
                catch (MsalUiRequiredException e)
                {
                    // Only MsalUiRequiredException is caught, logged and answered with interactive
                    // sign-in; any other failure propagates to the caller.
                    DebugHelper.Log(e);
                }
            }

            var result = await DependencyManager.Get<IPlatformHelper>().GetGraphAuth(s_scopes);
            // A null platform result gives a null token.
            return result?.AccessToken;
        }
    }
}
