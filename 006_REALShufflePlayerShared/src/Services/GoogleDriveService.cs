using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models.Api;

namespace REALShufflePlayer.Shared.Services
{
    /// <summary>
    /// Files of Google Drive through its REST API v3, signed in by the platform.
    /// </summary>
    [Localizable(false)]
    public static partial class GoogleDriveService
    {
        private const string ApiBaseAddress = "https://www.googleapis.com/drive/v3/";
        private const string Scope = "https://www.googleapis.com/auth/drive";
        private const string AuthEndpoint = "https://accounts.google.com/o/oauth2/v2/auth";
        private const string TokenEndpoint = "https://oauth2.googleapis.com/token";

        private static GoogleToken s_token;

        /// <summary>
        /// Null when the user did not sign in.
        /// </summary>
        public static async Task<GoogleToken> Login()
        {
            if (s_token == null)
            {
                var platformHelper = DependencyManager.Get<IPlatformHelper>();
                var (clientId, redirectUri) = platformHelper.GetGoogleAuthParameters();
                s_token = await platformHelper.AuthGoogleDrive(clientId, Scope, AuthEndpoint, TokenEndpoint, redirectUri);
            }

            return s_token;
        }

        public static async Task<GoogleDriveFile> GetFileById(string id)
        {
            string response = await DownloadService.Instance.GetRestResponse(ApiBaseAddress + "files/" + id, new Dictionary<string, string>
            {
                { "fields", "id,name,mimeType,size,createdTime,webViewLink" }
            }, new Dictionary<string, string>
            {
                { "Authorization", "Bearer " + s_token?.AccessToken }
            }, CancellationToken.None);

            var file = JsonConvert.DeserializeObject<GoogleDriveFile>(response);
            file.DownloadLink = ApiBaseAddress + "files/" + id + "?alt=media";
            return file;
        }
    }
}
