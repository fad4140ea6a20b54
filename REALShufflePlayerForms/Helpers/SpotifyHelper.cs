/*
 * Talks to the Spotify Web API with one cached access token obtained through an OAuth login
 * presenter. Send attaches s_accessToken as the bearer token to every request and throws on any
 * non-success status, so Login must succeed before the other calls. GetItems turns a list's
 * "type:id" source into pages of SongF objects filled by SongHelper, following each page's next
 * link. The write methods send track uris or ids in batches, and DeleteItem removes one song from
 * the source named by its type. Logout only forgets the token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Models.Api;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Xamarin.Auth.Presenters;

namespace REALShufflePlayer.Forms.Helpers
{
    /// <summary>
    /// The user's Spotify library and devices through the Spotify Web API. A list's source is
    /// stored as "type:id": "playlist", "album", "show", "savedTracks" or the device-only
    /// "singleTracks".
    /// </summary>
    [Localizable(false)]
    public static class SpotifyHelper
    {
        private const string ApiBaseAddress = "https://api.spotify.com/v1/";
        private const string ClientId = "YOUR_SPOTIFY_CLIENT_ID";
        private const string RedirectUri = "YOUR_SPOTIFY_REDIRECT_URI";
        /// <summary>
        /// Read and modify access to playlists and the saved library, plus reading and controlling
        /// playback, which GetDevices and TransferPlayback use.
        /// </summary>
        private const string Scopes = "playlist-read-private playlist-modify-private playlist-modify-public user-library-read "
                                      + "user-library-modify user-read-playback-state user-modify-playback-state";

        private static readonly HttpClient s_http = new HttpClient();

        private static string s_accessToken;

        /// <summary>
        /// e.g. type "playlist" and id "abc" give "playlist:abc".
        /// </summary>
        public static string GetTypeId(string type, string id) => type + ":" + id;

        public static (string type, string id) SplitTypeId(string typeId)
        {
            // Splits at the first colon only, so the id may contain colons; text without a colon
            // becomes the type, with a null id.
            var parts = typeId.Split(new[] { ':' }, 2);
            return (parts[0], parts.Length > 1 ? parts[1] : null);
        }

        /// <summary>
        /// The access token; null when the user did not sign in.
        /// </summary>
        public static async Task<string> Login()
        {
            // A null result from a cancelled or failed sign-in is not kept, so the next call shows
            // the login again.
            if (s_accessToken == null)
            {
                // The completion source turns the Completed and Error events into one awaitable
                // result; TrySetResult keeps whichever event fires first.
                var tcs = new TaskCompletionSource<string>();
                var authenticator = new SpotifyOAuth2Authenticator(ClientId, null, Scopes, new Uri("https://accounts.spotify.com/authorize"), new Uri(RedirectUri), null);
                // A completion that is not authenticated also yields null.
                authenticator.Completed += (o, args) => tcs.TrySetResult(args.IsAuthenticated ? args.Account.Properties["access_token"] : null);
                authenticator.Error += (o, args) => tcs.TrySetResult(null);
                new OAuthLoginPresenter().Login(authenticator);
                s_accessToken = await tcs.Task.ConfigureAwait(false);
            }

            return s_accessToken;
        }

        public static void Logout()
        {
            s_accessToken = null;
        }

        /// <summary>
        /// The songs of a list's source, one result per page.
        /// </summary>
        public static IEnumerable<ValueOrException<List<Song>>> GetItems(string syncId)
        {
            var (type, id) = SplitTypeId(syncId);
            // Each source type starts at its own endpoint; saved tracks and show episodes ask for
            // 50 per page. Any other type, "singleTracks" included, throws as soon as enumeration
            // begins, before any request is sent.
            var next = type == "playlist" ? $"playlists/{id}/tracks"
                : type == "savedTracks" ? "me/tracks?limit=50"
                : type == "album" ? "albums/" + id
                : type == "show" ? $"shows/{id}/episodes?limit=50"
                : throw new NotSupportedException("Can't sync Spotify " + type);
            JToken album = null;

            while (next != null)
            {
                List<Song> songs = null;
                Exception exception = null;
                try
                {
                    // Blocks on Send because an iterator can't await; after the first page, next
                    // holds a full URL, which Send uses unchanged.
                    var page = Send(HttpMethod.Get, next).GetAwaiter().GetResult();
                    // An album comes with its first page of tracks, which lack the album field.
                    if (type == "album" && album == null)
                    {
                        // The album object is kept and passed as every track's album; its first
                        // tracks page sits under "tracks", and later pages come from that page's
                        // next link as plain track pages.
                        album = page;
                        page = (JObject)page["tracks"];
                    }

                    next = (string)page["next"];
                    songs = new List<Song>();
                    foreach (var item in page["items"])
                    {
                        // Album tracks and show episodes are the items themselves; playlist and
                        // saved-track items wrap the track under "track", and an entry whose track
                        // is missing or JSON null is skipped.
                        var track = type == "album" || type == "show" ? item : item["track"];
                        if (track == null || track.Type == JTokenType.Null)
                            continue;

                        var song = new SongF();
                        // Property updates are held back while SongHelper fills the song; the song
                        // is kept only when SongHelper returns true.
                        using (song.PreventPropertyUpdates())
                        {
                            if (type == "show"
                                    ? Dependencies.SongHelper.SetSongFromSpotifyEpisode(song, track)
                                    : Dependencies.SongHelper.SetSongFromSpotifyTrack(song, track, album ?? track["album"]))
                                songs.Add(song);
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugHelper.Log($"Couldn't get Spotify items of {syncId}: {e}");
                    exception = e;
                    // A failed page ends the walk after its exception has been yielded.
                    next = null;
                }

                // songs is null when the page failed.
                yield return new ValueOrException<List<Song>>(songs, exception);
            }
        }

        public static async Task<IEnumerable<SpotifyDevice>> GetDevices()
        {
            return (await Send(HttpMethod.Get, "me/player/devices"))["devices"].ToObject<List<SpotifyDevice>>();
        }

        public static Task TransferPlayback(string deviceId, bool play)
        {
            // Moves playback to the one given device; play says whether playback starts there.
            return Send(HttpMethod.Put, "me/player", new { device_ids = new[] { deviceId }, play });
        }

        public static async Task<SpotifyContent> CreatePlaylist(string name)
        {
            var user = await Send(HttpMethod.Get, "me");
            // The playlist is created under the current user's id, read first from "me".
            var playlist = await Send(HttpMethod.Post, $"users/{user["id"]}/playlists", new { name });
            return new SpotifyContent { Id = (string)playlist["id"], Name = (string)playlist["name"], Type = "playlist" };
        }

        /// <summary>
        /// Songs of other sources are left out.
        /// </summary>
        public static async Task AddTracksToPlaylist(string playlistId, IList<SongF> songs)
        {
            // Spotify songs keep their track uri in Path; at most 100 uris go in each request,
            // e.g. 250 songs are posted as 100, 100, then 50.
            var uris = songs.Where(s => s.Type == SongListType.Spotify).Select(s => s.Path).ToList();
            foreach (var chunk in uris.InChunks(100))
            {
                await Send(HttpMethod.Post, $"playlists/{playlistId}/tracks", new { uris = chunk });
            }
        }

        public static async Task AddTracksToSavedTracks(IList<SongF> songs)
        {
            // Saved tracks take plain ids, kept in Token, at most 50 per request in the query
            // string.
            var ids = songs.Where(s => s.Type == SongListType.Spotify).Select(s => s.Token).ToList();
            foreach (var chunk in ids.InChunks(50))
            {
                await Send(HttpMethod.Put, "me/tracks?ids=" + string.Join(",", chunk));
            }
        }

        /// <summary>
        /// Removes the song from the source of the list; the single tracks are on the device only.
        /// </summary>
        public static async Task DeleteItem(string spotifyIdWithType, string token, string path)
        {
            var (type, id) = SplitTypeId(spotifyIdWithType);
            switch (type)
            {
                case "playlist":
                    await Send(HttpMethod.Delete, $"playlists/{id}/tracks", new { tracks = new[] { new { uri = path } } });
                    break;
                case "savedTracks":
                    // Saved tracks are removed by id, taken from the song's token.
                    await Send(HttpMethod.Delete, "me/tracks?ids=" + token);
                    break;
                case "singleTracks":
                    break;
                default:
                    throw new NotSupportedException("Can't delete from Spotify " + type);
            }
        }

        private static async Task<JObject> Send(HttpMethod method, string path, object body = null)
        {
            // Paths starting with "https:" are full URLs, such as a page's next link, and are sent
            // unchanged.
            using (var request = new HttpRequestMessage(method, path.StartsWith("https:") ? path : ApiBaseAddress + path))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", s_accessToken);
                if (body != null)
                {
                    // The body is serialized to JSON, so the member names of the anonymous objects
                    // become the API's field names.
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                }

                using (var response = await s_http.SendAsync(request).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // An empty body gives null instead of a parse error; only callers that read
                    // the result depend on a body.
                    return string.IsNullOrEmpty(text) ? null : JObject.Parse(text);
                }
            }
        }
    }
}
