// Stand-in for ExoPlayer 2.11 (Com.Google.Android.Exoplayer2.*): a player built from renderers that "plays" a progressive
// file or http(s) source by the clock (duration from its tags), idle → buffering → ready → ended, and tells its listeners
// on the looper of the thread that built it (the UI looper when that thread has none).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Devices;
using Android.OS;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;

namespace Com.Google.Android.Exoplayer2
{
    /// <summary>The player surface ExoPlayer and the CastPlayer share.</summary>
    public interface IPlayer
    {
        const int StateIdle = 1;
        const int StateBuffering = 2;
        const int StateReady = 3;
        const int StateEnded = 4;

        bool PlayWhenReady { get; set; }

        int PlaybackState { get; }

        long BufferedPosition { get; }

        long CurrentPosition { get; }

        void SeekTo(long positionMs);

        void Stop();

        void AddListener(IPlayerEventListener listener);
    }

    public static class Player
    {
        public const int RepeatModeOff = 0;
    }

    public static class IExoPlayerConstants
    {
        public const int StateIdle = IPlayer.StateIdle;
        public const int StateEnded = IPlayer.StateEnded;
    }

    public interface IExoPlayer : IPlayer
    {
        int BufferedPercentage { get; }

        long Duration { get; }

        void Prepare(IMediaSource mediaSource);

        PlayerMessage CreateMessage(IRenderer target);
    }

    public interface IPlayerEventListener
    {
        void OnIsPlayingChanged(bool isPlaying);

        void OnLoadingChanged(bool isLoading);

        void OnPlaybackParametersChanged(PlaybackParameters p0);

        void OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason);

        void OnPlayerError(ExoPlaybackException p0);

        void OnPlayerStateChanged(bool playWhenReady, int playbackState);

        void OnPositionDiscontinuity(int p0);

        void OnRepeatModeChanged(int p0);

        void OnSeekProcessed();

        void OnShuffleModeEnabledChanged(bool p0);

        void OnTimelineChanged(Timeline timeline, int reason);

        void OnTracksChanged(TrackGroupArray p0, TrackSelectionArray p1);
    }

    public sealed class PlaybackParameters : Java.Lang.Object
    {
    }

    public sealed class Timeline : Java.Lang.Object
    {
    }

    public sealed class ExoPlaybackException : Java.Lang.Exception
    {
        internal ExoPlaybackException(string message) : base(message)
        {
        }
    }

    public interface IRenderer
    {
        int TrackType { get; }
    }

    /// <summary>An audio renderer (track type 1); the volume messages set its level.</summary>
    public abstract class BaseRenderer : Java.Lang.Object, IRenderer
    {
        internal float Volume = 1;

        /// <summary>
        /// Every renderer reports track type 1 here, whereas BaseRenderer returns the track type
        /// passed to its constructor.
        /// </summary>
        public int TrackType => 1;
    }

    public sealed class PlayerMessage : Java.Lang.Object
    {
        readonly IRenderer _target;
        int _type;
        Java.Lang.Object _payload;

        internal PlayerMessage(IRenderer target)
        {
            _target = target;
        }

        public PlayerMessage SetType(int messageType)
        {
            _type = messageType;
            return this;
        }

        public PlayerMessage SetPayload(Java.Lang.Object payload)
        {
            _payload = payload;
            return this;
        }

        /// <summary>Type 2 sets an audio renderer's volume to the float payload.</summary>
        public PlayerMessage Send()
        {
            // Only type 2 with a BaseRenderer target does anything here, and it is applied at
            // once; ExoPlayer delivers every message type to the target's handleMessage on its
            // playback thread.
            if (_type == 2 && _target is BaseRenderer renderer)
                renderer.Volume = (float)(double)_payload;
            return this;
        }
    }

    /// <summary>ExoPlayer.Builder.</summary>
    public sealed class ExoPlayerBuilder : Java.Lang.Object
    {
        /// <summary>
        /// The context and renderers are ignored here, whereas ExoPlayer.Builder builds the player
        /// from those renderers.
        /// </summary>
        public ExoPlayerBuilder(Context context, params IRenderer[] renderers)
        {
        }

        public IExoPlayer Build()
        {
            return new ClockExoPlayer(new Handler());
        }
    }

    sealed class ClockExoPlayer : Java.Lang.Object, IExoPlayer
    {
        readonly object _lock = new object();
        readonly Handler _handler;
        readonly List<IPlayerEventListener> _listeners = new List<IPlayerEventListener>();
        readonly PlaybackClock _clock;
        bool _playWhenReady;
        int _state = IPlayer.StateIdle;

        internal ClockExoPlayer(Handler handler)
        {
            _handler = handler;
            _clock = new PlaybackClock(() => Change(() => _state == IPlayer.StateReady ? IPlayer.StateEnded : _state));
        }

        public bool PlayWhenReady
        {
            get => _playWhenReady;
            set => Change(() =>
            {
                _playWhenReady = value;
                return _state;
            });
        }

        public int PlaybackState => _state;

        public long BufferedPosition => Loaded ? _clock.DurationMs : 0;

        /// <summary>
        /// Only 0 or 100 is possible here, unlike ExoPlayer, which reflects partial buffering.
        /// </summary>
        public int BufferedPercentage => Loaded ? 100 : 0;

        public long Duration => Loaded ? _clock.DurationMs : long.MinValue + 1;

        public long CurrentPosition => _clock.PositionMs;

        bool Loaded => _state == IPlayer.StateReady || _state == IPlayer.StateEnded;

        public void AddListener(IPlayerEventListener listener)
        {
            lock (_lock)
                _listeners.Add(listener);
        }

        public PlayerMessage CreateMessage(IRenderer target)
        {
            return new PlayerMessage(target);
        }

        /// <summary>Buffering while the tags are read on a pool thread, then ready with their duration (or idle with an error).</summary>
        public void Prepare(IMediaSource mediaSource)
        {
            // Any source other than ProgressiveMediaSource throws InvalidCastException here,
            // whereas ExoPlayer accepts any MediaSource.
            var source = (ProgressiveMediaSource)mediaSource;
            var load = _clock.NewTrack();
            Change(() => IPlayer.StateBuffering);
            Task.Run(() =>
            {
                try
                {
                    if (!_clock.SetDuration(load, source.ReadDurationMs()))
                        return;
                    Change(() => _clock.IsTrack(load) ? IPlayer.StateReady : _state);
                }
                catch (Exception e)
                {
                    var error = new ExoPlaybackException("Source error: " + e.Message);
                    Change(() => _clock.IsTrack(load) ? IPlayer.StateIdle : _state);
                    Notify(listener => listener.OnPlayerError(error));
                }
            });
        }

        public void SeekTo(long positionMs)
        {
            _clock.Seek(positionMs);
            Change(() => _state == IPlayer.StateEnded && _clock.PositionMs < _clock.DurationMs ? IPlayer.StateReady : _state);
            Notify(listener => listener.OnSeekProcessed());
        }

        public void Stop()
        {
            _clock.NewTrack();
            Change(() => IPlayer.StateIdle);
        }

        /// <summary>Applies a change under the lock, runs the clock while ready and wanted, and tells the listeners what changed.</summary>
        void Change(Func<int> change)
        {
            bool playWhenReady;
            int state;
            lock (_lock)
            {
                var oldPlaying = _playWhenReady && _state == IPlayer.StateReady;
                var oldState = _state;
                var oldPlayWhenReady = _playWhenReady;
                state = _state = change();
                playWhenReady = _playWhenReady;
                var playing = playWhenReady && state == IPlayer.StateReady;
                _clock.Run(playing);
                if (oldState == state && oldPlayWhenReady == playWhenReady)
                    return;
                if (oldPlaying != playing)
                    Notify(listener => listener.OnIsPlayingChanged(playing));
            }
            // Only state, is-playing, error and seek-processed callbacks are ever sent here;
            // ExoPlayer also reports loading, timeline and track changes after prepare.
            Notify(listener => listener.OnPlayerStateChanged(playWhenReady, state));
        }

        void Notify(Action<IPlayerEventListener> call)
        {
            _handler.Post(() =>
            {
                IPlayerEventListener[] listeners;
                lock (_lock)
                    listeners = _listeners.ToArray();
                foreach (var listener in listeners)
                    call(listener);
            });
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Audio
{
    public sealed class MediaCodecAudioRenderer : BaseRenderer
    {
        public MediaCodecAudioRenderer(Context context, Mediacodec.MediaCodecSelector mediaCodecSelector)
        {
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Ext.Flac
{
    public sealed class LibflacAudioRenderer : BaseRenderer
    {
    }
}

namespace Com.Google.Android.Exoplayer2.Mediacodec
{
    public sealed class MediaCodecSelector : Java.Lang.Object
    {
        MediaCodecSelector()
        {
        }

        public static MediaCodecSelector Default { get; } = new MediaCodecSelector();
    }
}

namespace Com.Google.Android.Exoplayer2.Source
{
    public interface IMediaSource
    {
    }

    public sealed class ProgressiveMediaSource : Java.Lang.Object, IMediaSource
    {
        readonly IDataSource _dataSource;
        readonly global::Android.Net.Uri _uri;

        ProgressiveMediaSource(IDataSource dataSource, global::Android.Net.Uri uri)
        {
            _dataSource = dataSource;
            _uri = uri;
        }

        /// <summary>A file source reads the decoded URI path; an http source fetches the URL with its request properties.</summary>
        internal long ReadDurationMs()
        {
            return _dataSource switch
            {
                FileDataSource => MediaProbe.DurationMs(_uri.Path),
                DefaultHttpDataSource http => MediaProbe.DurationMs(_uri.ToString(), http.RequestProperties),
                _ => throw new NotSupportedException("Unsupported data source " + _dataSource?.GetType().Name),
            };
        }

        public sealed class Factory : Java.Lang.Object
        {
            readonly IDataSourceFactory _dataSourceFactory;

            public Factory(IDataSourceFactory dataSourceFactory)
            {
                _dataSourceFactory = dataSourceFactory;
            }

            public ProgressiveMediaSource CreateMediaSource(global::Android.Net.Uri uri)
            {
                return new ProgressiveMediaSource(_dataSourceFactory.CreateDataSource(), uri);
            }
        }
    }

    public sealed class TrackGroupArray : Java.Lang.Object
    {
    }
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public sealed class TrackSelectionArray : Java.Lang.Object
    {
    }
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public interface IDataSource
    {
    }

    public interface IHttpDataSource : IDataSource
    {
        void SetRequestProperty(string name, string value);
    }

    public interface IDataSourceFactory
    {
        IDataSource CreateDataSource();
    }

    public interface ITransferListener
    {
    }

    public sealed class DefaultBandwidthMeter : Java.Lang.Object, ITransferListener
    {
    }

    public sealed class FileDataSource : Java.Lang.Object, IDataSource
    {
        public sealed class Factory : Java.Lang.Object, IDataSourceFactory
        {
            public IDataSource CreateDataSource()
            {
                return new FileDataSource();
            }
        }
    }

    public sealed class DefaultHttpDataSource : Java.Lang.Object, IHttpDataSource
    {
        internal DefaultHttpDataSource(string userAgent)
        {
            RequestProperties["User-Agent"] = userAgent;
        }

        internal Dictionary<string, string> RequestProperties { get; } = new Dictionary<string, string>();

        public void SetRequestProperty(string name, string value)
        {
            RequestProperties[name] = value;
        }
    }

    public sealed class DefaultHttpDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        readonly string _userAgent;

        public DefaultHttpDataSourceFactory(string userAgent, ITransferListener listener)
        {
            _userAgent = userAgent;
        }

        public IDataSource CreateDataSource()
        {
            return new DefaultHttpDataSource(_userAgent);
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Util
{
    public static class Util
    {
        public static string GetUserAgent(Context context, string applicationName)
        {
            // The Android release here is fixed and no app version is included, whereas
            // ExoPlayer's Util.getUserAgent inserts the app's version name and the device's
            // Android release.
            return applicationName + " (Linux;Android 10) ExoPlayerLib/2.11.8";
        }
    }
}
