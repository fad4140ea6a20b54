/*
 * Reads YouTube metadata through the Data API v3. Audio streams are resolved through
 * YoutubeExplode or, when ApiBaseAddress is changed, through that server's streams resource. All
 * API calls go through Get, which adds the key, sends the request with DownloadService's
 * GetRestResponse and parses the body as JSON. Playlist pages yield video ids that GetVideos looks
 * up in one request per page and maps to YouTubeVideoInfo. The link parsers are regular-expression
 * matches only and need no network. The YoutubeClient is created on first use and kept in s_client
 * until Logout drops it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Newtonsoft.Json.Linq;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models.Api;
using YoutubeExplode;
using YoutubeExplode.Videos.Streams;

namespace REALShufflePlayer.Shared.Services
{
    /// <summary>
    /// Video metadata from the YouTube Data API v3, audio streams through YoutubeExplode.
    /// </summary>
    [Localizable(false)]
    public static class YouTubeService
    {
        private const string DefaultApiBaseAddress = "https://www.googleapis.com/youtube/v3/";

        /// <summary>
        /// Base address of the Data API. Any other address is a server of the same API that also
        /// answers "streams?id=" with the audio stream of a video (see stubs/YouTube).
        /// </summary>
        public static string ApiBaseAddress = DefaultApiBaseAddress;

        private const string ApiKey = "YOUR_YOUTUBE_API_KEY";

        /// <summary>
        /// Created on the first GetAudioUri call against the default address; Logout sets it back
        /// to null.
        /// </summary>
        private static YoutubeClient s_client;

        /// <summary>
        /// Null when the text holds no video link.
        /// </summary>
        public static string TryGetVideoId(string url) => Match(url, @"(?:youtu\.be/|[?&]v=|/embed/|/shorts/)([\w-]{11})(?![\w-])");

        /// <summary>
        /// Takes the list parameter's value up to the first character that is not a letter, digit,
        /// underscore or hyphen; e.g. "watch?v=x&amp;list=PL_a-1&amp;index=2" gives "PL_a-1".
        /// </summary>
        public static string TryGetPlaylistId(string url) => Match(url, @"[?&]list=([\w-]+)");

        /// <summary>
        /// Only links with "/channel/" match; other forms of channel address give null.
        /// </summary>
        public static string TryGetChannelId(string url) => Match(url, @"/channel/([\w-]+)");

        private static string Match(string text, string pattern)
        {
            // Null text is matched as empty and so gives null instead of throwing; only the first
            // match counts.
            var match = Regex.Match(text ?? "", pattern);
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// Null when there is no such video.
        /// </summary>
        public static async Task<YouTubeVideoInfo> GetSingleVideo(string videoId)
        {
            // No playlist id is passed because this video is not read from a playlist; an unknown
            // id yields an empty items list, hence FirstOrDefault.
            return (await GetVideos(new[] { videoId }, null)).FirstOrDefault();
        }

        public static async Task<YouTubeContent> GetPlaylistInfoFromId(string id)
        {
            // GetFirstItem throws KeyNotFoundException when the id matches nothing.
            var item = await GetFirstItem("playlists", "snippet", id);
            return new YouTubeContent
            {
                Id = (string)item["id"],
                Title = (string)item["snippet"]["title"],
                Owner = (string)item["snippet"]["channelTitle"]
            };
        }

        public static async Task<YouTubeContent> GetChannelInfoFromChannelId(string id)
        {
            // contentDetails is requested for the channel's uploads playlist id, which
            // GetPlaylistItems can read like any other playlist.
            var item = await GetFirstItem("channels", "snippet,contentDetails", id);
            return new YouTubeContent
            {
                Id = (string)item["id"],
                Title = (string)item["snippet"]["title"],
                UploadsPlaylistId = (string)item["contentDetails"]["relatedPlaylists"]["uploads"]
            };
        }

        /// <summary>
        /// The playlist's first <paramref name="limit"/> videos (0: all), one result per page.
        /// </summary>
        public static IEnumerable<ValueOrException<List<YouTubeVideoInfo>>> GetPlaylistItems(string playlistId, int limit, CancellationToken token)
        {
            // A limit of 0 or less means no limit; int.MaxValue keeps the count check from ever
            // stopping the loop.
            limit = limit > 0 ? limit : int.MaxValue;
            string pageToken = null;
            var count = 0;
            do
            {
                List<YouTubeVideoInfo> videos = null;
                Exception exception = null;
                try
                {
                    // maxResults is at most 50 and shrinks for the last page; e.g. limit 120 asks
                    // for 50, 50, then 20.
                    var parameters = new Dictionary<string, string>
                    {
                        { "part", "contentDetails" },
                        { "playlistId", playlistId },
                        { "maxResults", Math.Min(50, limit - count).ToString() }
                    };
                    if (pageToken != null)
                    {
                        parameters["pageToken"] = pageToken;
                    }

                    // Blocks because an iterator can't await; the token cancels this page request,
                    // while the GetVideos call below always runs with CancellationToken.None.
                    var page = Get("playlistItems", parameters, token).GetAwaiter().GetResult();
                    pageToken = (string)page["nextPageToken"];
                    var ids = page["items"].Select(i => (string)i["contentDetails"]["videoId"]).ToList();
                    // count follows the ids on the page, whatever GetVideos returns for them.
                    count += ids.Count;
                    // An empty page skips the videos request, whose id parameter would be empty.
                    videos = ids.Any() ? GetVideos(ids, playlistId).GetAwaiter().GetResult() : new List<YouTubeVideoInfo>();
                }
                catch (Exception e)
                {
                    DebugHelper.Log($"Couldn't get YouTube playlist {playlistId}: {e}");
                    exception = e;
                    // Clearing the page token ends the loop once this failed result has been
                    // yielded.
                    pageToken = null;
                }

                // Yields once per page; the loop ends after the last page, at the limit, or on
                // cancellation, which is checked only between pages.
                yield return new ValueOrException<List<YouTubeVideoInfo>>(videos, exception);
            }
            while (pageToken != null && count < limit && !token.IsCancellationRequested);
        }

        private static async Task<List<YouTubeVideoInfo>> GetVideos(IEnumerable<string> ids, string playlistId)
        {
            // All ids go into one request, joined by commas; GetPlaylistItems passes at most 50 at
            // a time.
            var response = await Get("videos", new Dictionary<string, string>
            {
                { "part", "snippet,contentDetails" },
                { "id", string.Join(",", ids) }
            }, CancellationToken.None);

            // The high thumbnail is preferred over the default one, a missing publishedAt becomes
            // DateTime.MinValue, and the duration is ISO 8601 text such as "PT4M13S", which
            // XmlConvert.ToTimeSpan reads as 4:13.
            return response["items"].Select(item =>
            {
                var snippet = item["snippet"];
                var thumbnails = snippet["thumbnails"];
                return new YouTubeVideoInfo
                {
                    Id = (string)item["id"],
                    PlaylistId = playlistId,
                    Title = (string)snippet["title"],
                    Description = (string)snippet["description"],
                    ThumbnailUri = (string)(thumbnails?["high"] ?? thumbnails?["default"])?["url"],
                    PublishTime = (DateTime?)snippet["publishedAt"] ?? DateTime.MinValue,
                    Duration = XmlConvert.ToTimeSpan((string)item["contentDetails"]["duration"])
                };
            }).ToList();
        }

        private static async Task<JToken> GetFirstItem(string resource, string part, string id)
        {
            var response = await Get(resource, new Dictionary<string, string> { { "part", part }, { "id", id } }, CancellationToken.None);
            // A response with no items, or with an empty list, throws instead of returning null.
            return response["items"]?.FirstOrDefault() ?? throw new KeyNotFoundException($"No YouTube {resource} {id}");
        }

        private static async Task<JObject> Get(string resource, Dictionary<string, string> parameters, CancellationToken token)
        {
            // Writes into the caller's dictionary, adding the key to every request.
            parameters["key"] = ApiKey;
            return JObject.Parse(await DownloadService.Instance.GetRestResponse(ApiBaseAddress + resource, parameters, null, token).ConfigureAwait(false));
        }

        /// <summary>
        /// The video's audio-only stream of the highest bitrate.
        /// </summary>
        public static async Task<YouTubeAudio> GetAudioUri(string videoId)
        {
            // Any non-default address is expected to answer "streams?id=" itself, so
            // YoutubeExplode is bypassed and the JSON maps straight onto YouTubeAudio.
            if (ApiBaseAddress != DefaultApiBaseAddress)
            {
                var stream = await Get("streams", new Dictionary<string, string> { { "id", videoId } }, CancellationToken.None);
                return stream.ToObject<YouTubeAudio>();
            }

            var manifest = await (s_client ?? (s_client = new YoutubeClient())).Videos.Streams.GetManifestAsync(videoId);
            // Only audio-only streams are considered, and among them the highest bitrate wins.
            var audio = manifest.GetAudioOnlyStreams().GetWithHighestBitrate();
            // ContentType comes from the container name, e.g. "audio/mp4" or "audio/webm"; Bitrate
            // is truncated to whole kilobits per second.
            return new YouTubeAudio
            {
                Uri = audio.Url,
                ContentType = "audio/" + audio.Container.Name,
                Bitrate = (int)audio.Bitrate.KiloBitsPerSecond
            };
        }

        /// <summary>
        /// Drops the stream client and its session; metadata is read with the app's key only.
        /// </summary>
        public static void Logout()
        {
            s_client = null;
        }
    }
}
