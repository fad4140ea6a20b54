/*
 * Works with Google Drive through its REST API for sign-in, single-file lookup, deletion and a
 * recursive listing of audio files. Login asks the platform helper for a token and caches it in
 * s_token. Send then attaches that token as the bearer token to every request. Logout only clears
 * the cache, so the next Login signs in again. GetItems is a lazy iterator that blocks on each
 * page request and yields one result per request, so one failed page does not stop the walk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models.Api;

namespace REALShufflePlayer.Shared.Services
{
    /// <summary>
    /// Files of Google Drive through its REST API v3, signed in by the platform.
    /// </summary>
    [Localizable(false)]
    public static class GoogleDriveService
    {
        private const string ApiBaseAddress = "https://www.googleapis.com/drive/v3/";
        private const string Scope = "https://www.googleapis.com/auth/drive";
        private const string AuthEndpoint = "https://accounts.google.com/o/oauth2/v2/auth";
        private const string TokenEndpoint = "https://oauth2.googleapis.com/token";
        /// <summary>
        /// The fields requested for each file; the single lookup and the listing both ask for
        /// these, so GoogleDriveFile is filled the same way by both.
        /// </summary>
        private const string FileFields = "id,name,mimeType,size,createdTime,webViewLink";
        /// <summary>
        /// Folders are told apart from files only by this MIME type.
        /// </summary>
        private const string FolderType = "application/vnd.google-apps.folder";

        private static readonly HttpClient s_http = new HttpClient();

        private static GoogleToken s_token;

        /// <summary>
        /// Null when the user did not sign in.
        /// </summary>
        public static async Task<GoogleToken> Login()
        {
            // A null result from a cancelled sign-in leaves s_token null, so the next call prompts
            // again.
            if (s_token == null)
            {
                var platformHelper = DependencyManager.Get<IPlatformHelper>();
                var (clientId, redirectUri) = platformHelper.GetGoogleAuthParameters();
                s_token = await platformHelper.AuthGoogleDrive(clientId, Scope, AuthEndpoint, TokenEndpoint, redirectUri);
            }

            return s_token;
        }

        public static void Logout()
        {
            s_token = null;
        }

        public static async Task<GoogleDriveFile> GetFileById(string id)
        {
            var file = JsonConvert.DeserializeObject<GoogleDriveFile>(await Send(HttpMethod.Get, "files/" + id + "?fields=" + FileFields));
            // DownloadLink is not a Drive field; it is built as the file's media endpoint.
            file.DownloadLink = ApiBaseAddress + "files/" + id + "?alt=media";
            return file;
        }

        public static Task DeleteItemById(string id)
        {
            // The response body is discarded; a failing status still throws from Send.
            return Send(HttpMethod.Delete, "files/" + id);
        }

        /// <summary>
        /// The audio files under the folder and its subfolders, one result per page.
        /// </summary>
        public static IEnumerable<ValueOrException<List<GoogleDriveFile>>> GetItems(string parentId)
        {
            // Folders are walked breadth-first; a folder's next page queues behind it.
            var requests = new Queue<(string folderId, string pageToken)>();
            // A null page token stands for the folder's first page.
            requests.Enqueue((parentId, null));
            while (requests.Count > 0)
            {
                var (folderId, pageToken) = requests.Dequeue();
                List<GoogleDriveFile> files = null;
                Exception exception = null;
                try
                {
                    // Matches only direct children that are not trashed and are either audio or
                    // folders.
                    var query = $"'{folderId}' in parents and trashed=false and (mimeType contains 'audio/' or mimeType='{FolderType}')";
                    // Blocks on Send because an iterator can't await; the query text is escaped as
                    // one parameter value.
                    var page = JObject.Parse(Send(HttpMethod.Get, "files?fields=nextPageToken,files(" + FileFields + ")&q=" + Uri.EscapeDataString(query)
                        + (pageToken == null ? "" : "&pageToken=" + Uri.EscapeDataString(pageToken))).GetAwaiter().GetResult());
                    if (page["nextPageToken"] != null)
                    {
                        // The folder's next page is queued behind the items already waiting, not
                        // fetched at once.
                        requests.Enqueue((folderId, (string)page["nextPageToken"]));
                    }

                    files = new List<GoogleDriveFile>();
                    foreach (var file in page["files"].Select(f => f.ToObject<GoogleDriveFile>()))
                    {
                        if (file.MimeType == FolderType)
                        {
                            // Subfolders are queued instead of recursed into; e.g. a root with
                            // subfolder A yields the root's pages first and A's pages later.
                            requests.Enqueue((file.Id, null));
                        }
                        else
                        {
                            files.Add(file);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The log names the starting folder, not the folder whose request failed.
                    DebugHelper.Log($"Couldn't get Google Drive items of {parentId}: {e}");
                    // files stays null; whatever was not queued before the failure is skipped, and
                    // the rest of the queue is still walked.
                    exception = e;
                }

                // Yields once per request, failed ones included, so the caller sees each page's
                // files or its exception.
                yield return new ValueOrException<List<GoogleDriveFile>>(files, exception);
            }
        }

        private static async Task<string> Send(HttpMethod method, string path)
        {
            using (var request = new HttpRequestMessage(method, ApiBaseAddress + path))
            {
                // Every request carries the token cached by Login.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", s_token?.AccessToken);
                using (var response = await s_http.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
