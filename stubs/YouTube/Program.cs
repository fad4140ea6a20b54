// Stand-in for YouTube: the Data API v3 subset the app reads (videos, playlists, playlistItems,
// channels) and the audio streams of its videos, answered on 127.0.0.1 from a folder of audio
// files. Each subfolder is a playlist whose id is the folder's name; a folder named "UU" + X is
// also the uploads playlist of channel "UC" + X. Titles, artists and durations come from the
// files' tags. "streams?id=" gives a video's audio stream, served under /media/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Hosting;

namespace YouTubeStandIn
{
    public static class YouTubeServer
    {
        private static readonly string[] s_audio = { ".mp3", ".m4a", ".aac", ".ogg", ".opus", ".flac", ".wav", ".wma" };

        public static async Task Main(string[] args)
        {
            string Arg(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault();
            var app = await Start(Arg("--media") ?? "youtube", Arg("--port") ?? "0");
            Console.WriteLine("YouTube stand-in: " + ApiAddress(app));
            await app.WaitForShutdownAsync();
        }

        /// <summary>
        /// The address to give the app (its --youtube option), ending in "/youtube/v3/".
        /// </summary>
        public static string ApiAddress(WebApplication app) => app.Urls.First() + "/youtube/v3/";

        public static async Task<WebApplication> Start(string mediaFolder, string port)
        {
            var root = Path.GetFullPath(mediaFolder);
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();
            var api = app.MapGroup("/youtube/v3");

            // The real Data API requires a part parameter and an API key and returns only the
            // parts asked for. This stub reads neither and always returns snippet and
            // contentDetails, with an empty thumbnails object where the real API lists images.
            api.MapGet("/videos", (string id) => Items(Videos(root).Where(v => id.Split(',').Contains(v.Id)).Select(v =>
            {
                using var file = TagLib.File.Create(v.Path);
                var tag = file.Tag;
                var title = tag.Title ?? Path.GetFileNameWithoutExtension(v.Path);
                return (object)new
                {
                    kind = "youtube#video",
                    id = v.Id,
                    snippet = new
                    {
                        title = tag.FirstPerformer == null ? title : tag.FirstPerformer + " - " + title,
                        description = tag.Comment ?? "",
                        publishedAt = File.GetLastWriteTimeUtc(v.Path),
                        thumbnails = new { }
                    },
                    contentDetails = new { duration = XmlConvert.ToString(TimeSpan.FromSeconds(Math.Round(file.Properties.Duration.TotalSeconds))) }
                };
            })));

            api.MapGet("/playlists", (string id) => Items(Playlists(root).Where(p => p == id)
                .Select(p => (object)new { kind = "youtube#playlist", id = p, snippet = new { title = p } })));

            api.MapGet("/channels", (string id) => Items(Playlists(root).Where(p => id.StartsWith("UC") && p == "UU" + id.Substring(2))
                .Select(p => (object)new { kind = "youtube#channel", id, snippet = new { title = p.Substring(2) }, contentDetails = new { relatedPlaylists = new { uploads = p } } })));

            api.MapGet("/playlistItems", (string playlistId, int? maxResults, string pageToken) =>
            {
                if (!Playlists(root).Contains(playlistId))
                    return Results.NotFound();

                var videos = Videos(root).Where(v => v.PlaylistId == playlistId).ToList();
                // Page tokens here are item offsets written as decimal text, unlike the opaque
                // tokens of the real API.
                var start = int.Parse(pageToken ?? "0");
                var end = Math.Min(videos.Count, start + (maxResults ?? 5));
                return Results.Json(new
                {
                    nextPageToken = end < videos.Count ? end.ToString() : null,
                    items = videos.Skip(start).Take(end - start).Select(v => new { contentDetails = new { videoId = v.Id } })
                });
            });

            api.MapGet("/streams", (HttpRequest request, string id) =>
            {
                var video = Videos(root).FirstOrDefault(v => v.Id == id);
                if (video.Path == null)
                    return Results.NotFound();

                using var file = TagLib.File.Create(video.Path);
                return Results.Json(new { uri = $"{request.Scheme}://{request.Host}/media/{id}", contentType = ContentType(video.Path), bitrate = file.Properties.AudioBitrate });
            });

            app.MapGet("/media/{id}", (string id) =>
            {
                var video = Videos(root).FirstOrDefault(v => v.Id == id);
                return video.Path == null ? Results.NotFound() : Results.File(video.Path, ContentType(video.Path), enableRangeProcessing: true);
            });

            await app.StartAsync();
            return app;
        }

        private static IResult Items(IEnumerable<object> items) => Results.Json(new { items = items.ToList() });

        private static IEnumerable<string> Playlists(string root) =>
            Directory.Exists(root) ? Directory.GetDirectories(root).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal) : Enumerable.Empty<string>();

        /// <summary>
        /// Every audio file of every playlist, with an 11-character id made from its path.
        /// </summary>
        private static IEnumerable<(string Id, string PlaylistId, string Path)> Videos(string root) =>
            Playlists(root).SelectMany(p => Directory.GetFiles(Path.Combine(root, p))
                .Where(f => s_audio.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (Convert.ToBase64String(SHA1.HashData(Encoding.UTF8.GetBytes(p + "/" + Path.GetFileName(f)))).Replace('+', '-').Replace('/', '_').Substring(0, 11), p, f)));

        private static string ContentType(string path) =>
            new FileExtensionContentTypeProvider().TryGetContentType(path, out var type) ? type : "application/octet-stream";
    }
}
