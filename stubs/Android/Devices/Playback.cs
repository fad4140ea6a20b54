// Stand-in for the playback devices (ExoPlayer, the Cast receiver, the Fire TV, the Spotify app): the clock they "play" by
// (no sound) and the track length they read from the tags of a file or of the bytes of an http(s) URL, with TagLib.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace Android.Devices
{
    /// <summary>A position that advances while running, stops at the duration and then reports the end once.</summary>
    internal sealed class PlaybackClock
    {
        readonly object _lock = new object();
        readonly Stopwatch _watch = new Stopwatch();
        readonly Action _ended;
        long _baseMs;
        int _generation;
        int _track;
        Timer _endTimer;

        /// <param name="ended">Called on a pool thread when a running clock reaches the duration.</param>
        public PlaybackClock(Action ended)
        {
            _ended = ended;
        }

        /// <summary>The length in ms; 0 while unknown (the position then runs on).</summary>
        public long DurationMs { get; private set; }

        public bool Running
        {
            get
            {
                lock (_lock)
                    return _watch.IsRunning;
            }
        }

        public long PositionMs
        {
            get
            {
                lock (_lock)
                {
                    var position = _baseMs + _watch.ElapsedMilliseconds;
                    return DurationMs > 0 ? Math.Min(position, DurationMs) : position;
                }
            }
        }

        /// <summary>Stops and forgets the track: position 0, duration unknown.</summary>
        public void Reset()
        {
            lock (_lock)
            {
                _watch.Reset();
                _baseMs = 0;
                DurationMs = 0;
                Arm();
            }
        }

        /// <summary>Forgets the track (as Reset) for a new one or none; returns the new track's number.</summary>
        public int NewTrack()
        {
            lock (_lock)
            {
                Reset();
                return ++_track;
            }
        }

        /// <summary>Whether no other track has started since that one.</summary>
        public bool IsTrack(int track)
        {
            lock (_lock)
                return track == _track;
        }

        /// <summary>Sets the track's length; false (and nothing changes) when another track has started.</summary>
        public bool SetDuration(int track, long durationMs)
        {
            lock (_lock)
            {
                if (track != _track)
                    return false;
                SetDuration(durationMs);
                return true;
            }
        }

        /// <summary>Runs while playing, else holds the position.</summary>
        public void Run(bool playing)
        {
            if (playing)
                Start();
            else
                Pause();
        }

        public void SetDuration(long durationMs)
        {
            lock (_lock)
            {
                _baseMs = PositionMs;
                DurationMs = durationMs;
                _baseMs = Math.Min(_baseMs, durationMs);
                if (_watch.IsRunning)
                    _watch.Restart();
                Arm();
            }
        }

        public void Start()
        {
            lock (_lock)
            {
                if (_watch.IsRunning || (DurationMs > 0 && _baseMs >= DurationMs))
                    return;
                _watch.Restart();
                Arm();
            }
        }

        public void Pause()
        {
            lock (_lock)
            {
                _baseMs = PositionMs;
                _watch.Reset();
                Arm();
            }
        }

        public void Seek(long positionMs)
        {
            lock (_lock)
            {
                _baseMs = Math.Max(0, DurationMs > 0 ? Math.Min(positionMs, DurationMs) : positionMs);
                if (_watch.IsRunning)
                    _watch.Restart();
                Arm();
            }
        }

        void Arm()
        {
            var generation = ++_generation;
            _endTimer?.Dispose();
            _endTimer = null;
            if (!_watch.IsRunning || DurationMs <= 0)
                return;
            _endTimer = new Timer(_ =>
            {
                lock (_lock)
                {
                    if (generation != _generation || !_watch.IsRunning)
                        return;
                    _baseMs = DurationMs;
                    _watch.Reset();
                }
                _ended();
            }, null, Math.Max(0, DurationMs - PositionMs), Timeout.Infinite);
        }
    }

    /// <summary>Reads a track's tags from a local path, a file:// URI or an http(s) URL (its bytes, fetched with the given headers).</summary>
    internal static class MediaProbe
    {
        static readonly HttpClient Http = new HttpClient();

        public static TagLib.File Open(string location, IDictionary<string, string> headers = null)
        {
            if (!Webkit.URLUtil.IsHttpUrl(location) && !Webkit.URLUtil.IsHttpsUrl(location))
                return TagLib.File.Create(location.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(location).LocalPath : location);

            using var request = new HttpRequestMessage(HttpMethod.Get, location);
            if (headers != null)
            {
                foreach (var header in headers)
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            using var response = Http.Send(request);
            response.EnsureSuccessStatusCode();
            var bytes = new MemoryStream();
            response.Content.ReadAsStream().CopyTo(bytes);
            bytes.Position = 0;
            var name = Path.GetFileName(new Uri(location).AbsolutePath);
            // Without an extension in the URL the server's content type names the format.
            var mimeType = Path.HasExtension(name) ? null : response.Content.Headers.ContentType?.MediaType;
            return TagLib.File.Create(new StreamFile(name, bytes), mimeType, TagLib.ReadStyle.Average);
        }

        /// <summary>The duration in ms from the tags.</summary>
        public static long DurationMs(string location, IDictionary<string, string> headers = null)
        {
            using var file = Open(location, headers);
            return (long)file.Properties.Duration.TotalMilliseconds;
        }

        sealed class StreamFile : TagLib.File.IFileAbstraction
        {
            public StreamFile(string name, Stream stream)
            {
                Name = name;
                ReadStream = stream;
            }

            public string Name { get; }

            public Stream ReadStream { get; }

            public Stream WriteStream => throw new NotSupportedException("Read only.");

            public void CloseStream(Stream stream)
            {
            }
        }
    }
}
