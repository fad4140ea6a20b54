/*
 * Wraps Microsoft Graph access to OneDrive behind static shared state: Initialize creates the
 * identity client, and Login builds the authenticated Graph client and records the user's default
 * drive id. Every other call reads that shared client, so Login has to finish before any of them.
 * GetItems walks a folder tree breadth-first, yielding the audio items of one result page at a
 * time. Logout removes every cached account and clears the shared state. Two extension helpers
 * convert between lists of path segments and slash-joined paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models;
using DebugHelper = REALShufflePlayer.Shared.Helpers.DebugHelper;


namespace REALShufflePlayer.Shared.Services
{
    [Localizable(false)]
    public static partial class OneDriveService
    {
        /// <summary>
        /// Set only by Initialize; ClearTokenCache dereferences it, so Initialize must run before
        /// Logout, and if creation threw it stays null.
        /// </summary>
        public static IPublicClientApplication IdentityClientApp;

        /// <summary>
        /// Null until Login and again after Logout; every Graph call below goes through this
        /// client.
        /// </summary>
        private static GraphServiceClient s_client;
        private static IAuthenticationProvider s_auth;

        /// <summary>
        /// Used by GetItems whenever the folder list carries no "drive:" prefix.
        /// </summary>
        public static string DefaultDriveId = null;

        public static void Initialize()
        {
            try
            {
                IdentityClientApp = DependencyManager.Get<IPlatformHelper>().CreateGraphClient("YOUR_CLIENT_ID", "common");
            }
            catch (Exception e)
            {
                DebugHelper.Report(e, "Couldn't initialize PublicClientApplication.");
            }
        }

        public static async Task Login()
        {
            if (!IsLoggedIn)
            {
                // The delegate runs for each outgoing request and fetches a token then; if that
                // fails, the error is reported and the request is sent without an Authorization
                // header.
                s_auth = new DelegateAuthenticationProvider(async requestMessage =>
                {
                    try
                    {
                        string accessToken = await GraphClientHelper.GetTokenForUserAsync();
                        requestMessage.Headers.Authorization = new AuthenticationHeaderValue("bearer", accessToken);
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e, "Could not create DelegateAuthenticationProvider");
                    }
                });

                s_client = new GraphServiceClient("https://graph.microsoft.com/v1.0", s_auth);

                // If this request throws, s_client and s_auth stay set but DefaultDriveId stays
                // empty, so IsLoggedIn remains false and the next Login rebuilds everything.
                DefaultDriveId = (await s_client.Me.Drive.Request().GetAsync().ConfigureAwait(false)).Id;
            }
        }

        public static async Task Logout()
        {
            // The token cache is cleared before the client is dropped, and the drive id with it.
            await ClearTokenCache();
            s_auth = null;
            s_client = null;
            DefaultDriveId = null;
        }

        private static async Task ClearTokenCache()
        {
            var accounts = await IdentityClientApp.GetAccountsAsync();
            IAccount[] accountArray = accounts as IAccount[] ?? accounts.ToArray();
            // Accounts are re-read after each removal, and the loop ends only once the identity
            // client reports none.
            while (accountArray.Any())
            {
                await IdentityClientApp.RemoveAsync(accountArray.First());
                accounts = await IdentityClientApp.GetAccountsAsync();
                accountArray = accounts as IAccount[] ?? accounts.ToArray();
            }
        }

        /// <summary>
        /// All three parts are required, so a client whose drive id lookup failed still counts as
        /// logged out.
        /// </summary>
        private static bool IsLoggedIn => s_client != null && s_auth != null && !string.IsNullOrEmpty(DefaultDriveId);

        /// <summary>
        /// Keeps only the children that carry a Folder facet, in the order GetChildren returned
        /// them.
        /// </summary>
        public static async Task<List<DriveItem>> GetSubfolders(DriveItem folder)
        {
            var folders = new List<DriveItem>();
            foreach (var child in await GetChildren(folder))
            {
                if (child.Folder != null)
                {
                    folders.Add(child);
                }
            }
            return folders;
        }

        /// <summary>
        /// Sends one extra request per drive, one after another, and returns the root items in the
        /// same order as the drives.
        /// </summary>
        public static async Task<List<DriveItem>> GetRootDrives()
        {
            var rootDriveItems = new List<DriveItem>();
            var drives = await s_client.Me.Drives.Request().GetAsync();
            foreach (var drive in drives)
            {
                var rootItem = await s_client.Drives[drive.Id].Root.Request().GetAsync();
                rootDriveItems.Add(rootItem);
            }
            return rootDriveItems;
        }

        public static async Task DeleteItemById(string id, string driveId)
        {
            await s_client.Drives[driveId].Items[id].Request().DeleteAsync();
        }

        /// <summary>
        /// When true, thumbnails are expanded and no select is applied, so the default property set
        /// comes back; when false, only the fixed field list used elsewhere in this class is
        /// requested.
        /// </summary>
        public static async Task<DriveItem> GetItemById(string id, string driveId, bool includeDownloadUri)
        {
            if (includeDownloadUri)
            {
                return await s_client.Drives[driveId].Items[id].Request().Expand("thumbnails").GetAsync();
            }
            else
            {
                return await s_client.Drives[driveId].Items[id].Request().Select("id,name,audio,createdDateTime,parentReference,webUrl").GetAsync();
            }
        }

        public static async Task<DriveItem> GetItemByPath(string path, string driveId)
        {
            return await s_client.Drives[driveId].Root.ItemWithPath(path).Request().Select("id,name,audio,createdDateTime,parentReference,webUrl").GetAsync();
        }

        /// <summary>
        /// A leading "drive:&lt;id&gt;" segment picks the drive, for example
        /// ["drive:abc","Music","Rock"] gives drive "abc" and path "/Music/Rock"; Split keeps only
        /// the text between the first and second colon.
        /// </summary>
        public static IEnumerable<ValueOrException<List<DriveItem>>> GetItems(List<string> rootFolder)
        {
            string driveId = DefaultDriveId;
            if (rootFolder.Any() && rootFolder[0].StartsWith("drive:"))
            {
                driveId = rootFolder[0].Split(':')[1];
                rootFolder = new List<string>(rootFolder.GetRange(1, rootFolder.Count - 1));
            }

            // Without a drive id the sequence yields a single failed result and ends.
            if (string.IsNullOrEmpty(driveId))
            {
                yield return new ValueOrException<List<DriveItem>>(null, new Exception("Invalid drive id!"));
                yield break;
            }

            // Pending requests form a FIFO queue, so the walk is breadth-first. Each dequeued
            // request yields exactly one result, even when it fails. The enumerator is lazy, so
            // requests are made only as the caller iterates.
            var requests = new Queue<IDriveItemChildrenCollectionRequest>();
            // An empty folder list starts at the drive root; the server-side filter returns only
            // audio items and folders.
            var request = (rootFolder.Any() ? s_client.Drives[driveId].Root.ItemWithPath(ToStringPath(rootFolder)) : s_client.Drives[driveId].Root).Children.Request().Select("id,name,audio,createdDateTime,parentReference,webUrl").Filter("audio ne null or folder ne null");
            requests.Enqueue(request);

            while (requests.Count > 0)
            {
                var nextRequest = requests.Dequeue();
                Exception exception = null;
                List<DriveItem> audioItems = new List<DriveItem>();

                try
                {
                    var page = nextRequest.GetAsync().Result;
                    if (page != null && page.Count > 0)
                    {
                        if (page.NextPageRequest != null)
                        {
                            // The next page goes to the back of the queue, behind any subfolders
                            // found earlier.
                            requests.Enqueue(page.NextPageRequest);
                        }

                        foreach (DriveItem item in page)
                        {
                            if (item.Audio != null)
                            {
                                audioItems.Add(item);
                            }
                            else
                            {
                                // Because of the filter, any item without an Audio facet is
                                // treated as a folder, and its own path is rebuilt from its parent
                                // path and name.
                                string folderPath = item.ParentReference.Path + "/" + item.Name;
                                // Drops the first 12 characters of the built path so that the rest
                                // can be passed to ItemWithPath under the drive root.
                                folderPath = folderPath.Remove(0, 12);
                                var newRequest = s_client.Drives[driveId].Root.ItemWithPath(folderPath).Children.Request().Select("id,name,audio,createdDateTime,parentReference,webUrl").Filter("audio ne null or folder ne null");
                                requests.Enqueue(newRequest);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The log names the starting folder, not the subfolder whose request failed.
                    var debugName = GetDebugRootFolderString(rootFolder);
                    DebugHelper.Log($"Couldn't get OneDrive items for folder: {debugName}: {e}");
                    exception = e;
                }

                // On failure the list is empty and the exception is set, and the walk continues
                // with the remaining queued requests.
                yield return new ValueOrException<List<DriveItem>>(audioItems, exception);
            }
        }

        /// <summary>
        /// Produces "/a/b" for ["a","b"], and "unknown folder" for a null or empty list.
        /// </summary>
        private static string GetDebugRootFolderString(List<string> folder)
        {
            if (folder != null && folder.Any())
            {
                StringBuilder sb = new StringBuilder();

                foreach (string s in folder)
                {
                    sb.Append("/");
                    sb.Append(s);
                }
                return sb.ToString();
            }
            return "unknown folder";
        }

        /// <summary>
        /// Produces "/Music/Rock" for ["Music","Rock"] and an empty string for an empty list.
        /// </summary>
        public static string ToStringPath(this List<string> list)
        {
            StringBuilder path = new StringBuilder("");
            foreach (string s in list)
            {
                path.Append("/" + s);
            }
            return path.ToString();
        }

        /// <summary>
        /// Takes the parent path of "/drive/root:/Music", which splits into "", "drive", "root:"
        /// and "Music", removes the first three segments, then appends the item name to give
        /// ["Music", name]; a parent path with fewer than three segments makes RemoveAt throw.
        /// </summary>
        public static List<string> ToListPath(this DriveItem driveItem)
        {
            var list = new List<string>();
            string[] splittedPath = driveItem.ParentReference.Path.Split('/');
            list.AddRange(splittedPath);
            list.RemoveAt(0); //Remove empty leading segment
            list.RemoveAt(0); //Remove drive
            list.RemoveAt(0); //Remove root
            list.Add(driveItem.Name); //Add name of media file
            return list;
        }
    }
}
