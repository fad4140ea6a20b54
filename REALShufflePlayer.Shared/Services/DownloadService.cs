/*
 * Sends HTTP GET requests through one shared HttpClient and streams response bodies into a
 * caller's stream, reporting progress and speed. GetRestResponse appends the parameters as a query
 * string and returns the body text. DownloadLargeFileInChunks first asks for the size with a HEAD
 * request and then fetches consecutive byte ranges. When no size is known, it falls back to
 * DownloadLargeFile, a single GET. Both download paths pass the body through CopyAsync, which
 * carries the running byte count across chunks, so progress and speed cover the whole file. A
 * non-success status throws through EnsureSuccessStatusCode on every request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace REALShufflePlayer.Shared.Services
{
    /// <summary>
    /// HTTP requests and downloads. Progress is reported as a 0..1 fraction, speed in Kb/s.
    /// </summary>
    public sealed class DownloadService
    {
        /// <summary>
        /// Each read fills at most 81920 bytes and is written out before the next read, so progress
        /// and speed are reported at most once per buffer.
        /// </summary>
        private const int BufferSize = 81920;

        private readonly HttpClient _client = new HttpClient();

        private DownloadService()
        {
        }

        /// <summary>
        /// The constructor is private, so this is the only instance and every caller shares its
        /// HttpClient.
        /// </summary>
        public static DownloadService Instance { get; } = new DownloadService();

        /// <summary>
        /// GETs the url with the parameters as its query and returns the body text.
        /// </summary>
        public async Task<string> GetRestResponse(string url, Dictionary<string, string> parameters, Dictionary<string, string> headers, CancellationToken token)
        {
            // Keys and values are percent-escaped and a null value becomes empty; e.g. url "a?x=1"
            // with q = "a b" becomes "a?x=1&q=a%20b".
            if (parameters != null && parameters.Count > 0)
            {
                url += (url.Contains("?") ? "&" : "?")
                       + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            }

            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        // TryAddWithoutValidation lets through values the typed header collection
                        // would reject; a header that still can't be added is skipped without an
                        // error.
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                using (var response = await _client.SendAsync(request, token).ConfigureAwait(false))
                {
                    // A non-success status throws HttpRequestException instead of returning the
                    // error body.
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Downloads in ranges of chunkSize bytes, for servers that throttle long responses.
        /// </summary>
        public async Task DownloadLargeFileInChunks(Uri uri, int chunkSize, Stream target, IProgress<double> progress, IProgress<double> speed)
        {
            long total;
            using (var head = await _client.SendAsync(new HttpRequestMessage(HttpMethod.Head, uri)).ConfigureAwait(false))
            {
                head.EnsureSuccessStatusCode();
                // A response without Content-Length counts as size 0.
                total = head.Content.Headers.ContentLength ?? 0;
            }

            // Without a known size no ranges can be computed, so the whole body is fetched in one
            // GET.
            if (total <= 0)
            {
                await DownloadLargeFile(uri, target, progress, speed);
                return;
            }

            var watch = Stopwatch.StartNew();
            long done = 0;
            while (done < total)
            {
                var request = new HttpRequestMessage(HttpMethod.Get, uri);
                // The range end is inclusive, hence the -1; e.g. total 250 and chunkSize 100 give
                // 0-99, 100-199, then 200-249.
                request.Headers.Range = new RangeHeaderValue(done, Math.Min(done + chunkSize, total) - 1);
                using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    using (var source = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // done advances by the bytes actually received, so the next range starts
                        // exactly where this answer ended.
                        done = await CopyAsync(source, target, done, total, watch, progress, speed);
                    }
                }
            }

            await target.FlushAsync();
        }

        public async Task DownloadLargeFile(Uri uri, Stream target, IProgress<double> progress, IProgress<double> speed)
        {
            var watch = Stopwatch.StartNew();
            using (var response = await _client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                long total = response.Content.Headers.ContentLength ?? 0;
                using (var source = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    // With total 0, CopyAsync reports speed but no progress.
                    await CopyAsync(source, target, 0, total, watch, progress, speed);
                }
            }

            await target.FlushAsync();
        }

        /// <summary>
        /// Returns done plus the bytes copied; done and watch come from the caller, so a chunked
        /// download keeps one continuous count and rate.
        /// </summary>
        private static async Task<long> CopyAsync(Stream source, Stream target, long done, long total, Stopwatch watch, IProgress<double> progress, IProgress<double> speed)
        {
            var buffer = new byte[BufferSize];
            int read;
            while ((read = await source.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
            {
                await target.WriteAsync(buffer, 0, read).ConfigureAwait(false);
                done += read;
                if (total > 0)
                {
                    progress?.Report((double)done / total);
                }

                if (watch.Elapsed.TotalSeconds > 0)
                {
                    // Bytes times 8 over 1024 gives kilobits, divided by the seconds since the
                    // download began; e.g. 1,048,576 bytes in 4 s gives 8192 / 4 = 2048 Kb/s.
                    speed?.Report(done * 8 / 1024d / watch.Elapsed.TotalSeconds);
                }
            }

            return done;
        }
    }
}
