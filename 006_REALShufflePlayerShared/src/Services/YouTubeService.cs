using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Newtonsoft.Json.Linq;
using REALShufflePlayer.Shared.Models.Api;
using YoutubeExplode;
using YoutubeExplode.Videos.Streams;

namespace REALShufflePlayer.Shared.Services
{
    /// <summary>
    /// Video metadata from the YouTube Data API v3, audio streams through YoutubeExplode.
    /// </summary>
    [Localizable(false)]
    public static partial class YouTubeService
    {
        /// <summary>
        /// Base address of the Data API.
        /// </summary>
        public static string ApiBaseAddress = "https://www.googleapis.com/youtube/v3/";

        private const string ApiKey = "YOUR_YOUTUBE_API_KEY";

        /// <summary>
        /// Null when there is no such video.
        /// </summary>
        public static async Task<YouTubeVideoInfo> GetSingleVideo(string videoId)
        {
            string response = await DownloadService.Instance.GetRestResponse(ApiBaseAddress + "videos", new Dictionary<string, string>
            {
                { "part", "snippet,contentDetails" },
                { "id", videoId },
                { "key", ApiKey }
            }, null, CancellationToken.None);

            var item = JObject.Parse(response)["items"]?.FirstOrDefault();
            if (item == null)
            {
                return null;
            }

            var snippet = item["snippet"];
            var thumbnails = snippet["thumbnails"];
            return new YouTubeVideoInfo
            {
                Id = (string)item["id"],
                Title = (string)snippet["title"],
                Description = (string)snippet["description"],
                ThumbnailUri = (string)(thumbnails?["high"] ?? thumbnails?["default"])?["url"],
                PublishTime = (DateTime?)snippet["publishedAt"] ?? DateTime.MinValue,
                Duration = XmlConvert.ToTimeSpan((string)item["contentDetails"]["duration"])
            };
        }

        /// <summary>
        /// The video's audio-only stream of the highest bitrate.
        /// </summary>
        public static async Task<YouTubeAudio> GetAudioUri(string videoId)
        {
            var manifest = await new YoutubeClient().Videos.Streams.GetManifestAsync(videoId);
            var stream = manifest.GetAudioOnlyStreams().GetWithHighestBitrate();
            return new YouTubeAudio
            {
                Uri = stream.Url,
                ContentType = "audio/" + stream.Container.Name,
                Bitrate = (int)stream.Bitrate.KiloBitsPerSecond
            };
        }
    }
}
