/*
 * Plays audio through ExoPlayer with two player instances, so that one track can crossfade into
 * the next. The `_switched` flag decides which instance the
 * `Player`/`PlayerListener`/`PlayerRenderers` properties return as current and which the
 * `Transition*` properties return as outgoing. A 250 ms timer reports position to the service.
 * When smooth transitions are enabled, the same timer asks for the next file near the end of the
 * track. `SetMediaPlayerDataSource` then calls `Switch` while playing: the idle instance becomes
 * current and a 100 ms timer fades volumes until `StopTransition`. Buffering is polled on a
 * single-thread executor and posted back through a Handler. `InitializePlayer` must run first,
 * because it sets `Service` and builds the first player.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content;
using Android.Media.Session;
using Android.OS;
using Android.Webkit;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Audio;
using Com.Google.Android.Exoplayer2.Ext.Flac;
using Com.Google.Android.Exoplayer2.Mediacodec;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Upstream;
using Java.Util.Concurrent;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Abstractions.EventArguments;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Timer = System.Timers.Timer;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    [LocalizableAttribute(false)]
    public class HybridExoPlayer : Java.Lang.Object, IHybridPlayerPlayerDroid
    {
        /// <summary>
        /// In milliseconds. It bounds both how close to the end `TimerOnTick` requests the next
        /// file and how long `TransitionOnTick` fades the outgoing track.
        /// </summary>
        public static int MaximumTransitionDuration { get; set; } = 10000;
        /// <summary>
        /// When true, `TimerOnTick` raises a media-finished event with `true` shortly before the
        /// current track ends, instead of waiting for the end.
        /// </summary>
        public static bool EnableSmoothTransitionOnMediaEnded { get; set; }
        internal int LastPlayState = -1;

        private readonly Handler _mainHandler;

        /// <summary>
        /// One thread runs the repeating buffering poll for every `StartBufferingSchedule` call;
        /// its results are marshalled back through a Handler.
        /// </summary>
        private readonly IScheduledExecutorService _executorService = Executors.NewSingleThreadScheduledExecutor();

        /// <summary>
        /// False means `_mediaPlayer` is current and `_transitionPlayer` is outgoing; each `Switch`
        /// flips it, so the two instances alternate roles track after track.
        /// </summary>
        private bool _switched;
        /// <summary>
        /// Handle of the repeating buffering poll, kept so `CancelBufferingTask` can cancel it
        /// before a new one starts.
        /// </summary>
        private IScheduledFuture _scheduledFuture;

        private IExoPlayer _mediaPlayer;
        
        private ExoPlayerListener _playerListener;

        /// <summary>
        /// Kept because volume is set by messages to these renderers, not by a player-wide setting.
        /// </summary>
        private IRenderer[] _renderers;

        /// <summary>
        /// Set once per track when the next file has been requested, so the 250 ms tick does not
        /// request again; `SetMediaPlayerDataSource` and `StopTransition` clear it.
        /// </summary>
        private bool _requestedSmoothNext;

        private Timer _timer;

        /// <summary>
        /// Last volume passed to the public `SetVolume`; the crossfade scales both players between
        /// 0 and this value, and `StopTransition` restores it on the current player.
        /// </summary>
        private float _volume = 1;

        private IExoPlayer _transitionPlayer;

        private ExoPlayerListener _transitionListener;

        private IRenderer[] _transitionRenderers;

        private Timer _transitionTimer;

        /// <summary>
        /// Remaining fade time measured on the first usable transition tick; every later tick
        /// divides by it to get the fade ratio.
        /// </summary>
        private double? _totalGap;
        /// <summary>
        /// Outgoing track position at the first usable tick plus `MaximumTransitionDuration`; a
        /// fade never runs past this point even if the track is longer.
        /// </summary>
        private double? _maxEndTransitionPosition;

        public HybridExoPlayer()
        {
            _mainHandler = new Handler();
        }

        /// <summary>
        /// Null or non-positive buffered positions become zero, because the lifted comparison with
        /// a null value is false.
        /// </summary>
        public TimeSpan Buffered
        {
            get
            {
                var buffered = Player?.BufferedPosition;
                return buffered > 0 ? TimeSpan.FromMilliseconds(buffered.Value) : TimeSpan.Zero;
            }
        }

        public TimeSpan Duration => GetDuration(Player);

        public TimeSpan Position => GetPosition(Player);

        public HybridPlayerService Service { get; set; }

        public HybridPlayerType Type => HybridPlayerType.Exo;

        private bool IsTransitioning { get; set; }

        /// <summary>
        /// The current instance: the one that positions, seeks, status and prepare act on.
        /// </summary>
        private IExoPlayer Player
        {
            get
            {
                if (_switched)
                    return _transitionPlayer;

                return _mediaPlayer;
            }
        }

        private ExoPlayerListener PlayerListener
        {
            get
            {
                if (_switched)
                    return _transitionListener;

                return _playerListener;
            }
        }

        private IRenderer[] PlayerRenderers
        {
            get
            {
                if (_switched)
                    return _transitionRenderers;

                return _renderers;
            }
        }

        private ExoPlayerListener TransitionListener
        {
            get
            {
                if (_switched)
                    return _playerListener;

                return _transitionListener;
            }
        }

        /// <summary>
        /// The other instance: during a crossfade it holds the outgoing track.
        /// </summary>
        private IExoPlayer TransitionPlayer
        {
            get
            {
                if (_switched)
                    return _mediaPlayer;

                return _transitionPlayer;
            }
        }

        private IRenderer[] TransitionRenderers
        {
            get
            {
                if (_switched)
                    return _renderers;

                return _transitionRenderers;
            }
        }

        public MediaPlayerStatus GetPlaybackStatus()
        {
            return Player != null ? GetStatusByIntValue(Player.PlaybackState) : MediaPlayerStatus.Stopped;
        }

        /// <summary>
        /// The player and its renderers are built only when missing. The FLAC extension renderer is
        /// listed ahead of the platform codec renderer.
        /// </summary>
        public Task InitializePlayer(HybridPlayerService service)
        {
            Service = service;

            if (_mediaPlayer == null)
            {
                var mLibFlacAudioRenderer = new LibflacAudioRenderer();
                var mAudioRenderer = new MediaCodecAudioRenderer(Service, MediaCodecSelector.Default);

                _renderers = new IRenderer[]
                {
                    mLibFlacAudioRenderer,
                    mAudioRenderer
                };

                var playerBuilder = new ExoPlayerBuilder(service, _renderers);

                _mediaPlayer = playerBuilder.Build();

                // `false` marks the listener of the instance that starts as current; `Switch`
                // updates the flag as roles change.
                _playerListener = new ExoPlayerListener(this, false);

                _mediaPlayer.AddListener(_playerListener);
            }
            
            Service.StatusChanged += (sender, args) => OnStatusChangedHandler(args);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Both instances are paused so that an in-progress crossfade stops together.
        /// </summary>
        public Task Pause(bool manual = false)
        {
            if (Player != null)
                Player.PlayWhenReady = false;

            if (TransitionPlayer != null)
                TransitionPlayer.PlayWhenReady = false;

            // ManuallyPaused becomes false only for a transient pause that was not manual:
            // TransientPaused true and manual false gives `!true || false` = false.
            if (Service != null)
                Service.ManuallyPaused = !Service.TransientPaused || manual;

            return Task.CompletedTask;
        }

        /// <summary>
        /// The seek runs before PlayWhenReady is set and only affects the current instance;
        /// autoPlay false leaves both prepared but paused.
        /// </summary>
        public async Task Play(bool autoPlay, TimeSpan position, IMediaFile mediaFile = null)
        {
            if (position != TimeSpan.Zero)
            {
                await Seek(position);
            }

            if (Player != null)
                Player.PlayWhenReady = autoPlay;

            if (TransitionPlayer != null)
                TransitionPlayer.PlayWhenReady = autoPlay;

            if (Service != null)
                Service.ManuallyPaused = false;
        }

        /// <summary>
        /// Milliseconds are rounded to a long; a missing player is skipped, and the result is true
        /// either way.
        /// </summary>
        public Task<bool> Seek(TimeSpan position)
        {
            var value = Convert.ToInt64(position.TotalMilliseconds);

            Player?.SeekTo(value);

            return Task.FromResult(true);
        }

        /// <summary>
        /// When playing with smooth requested, `Switch` first makes the other instance current, so
        /// the new source is prepared there while the old track keeps sounding as the outgoing one.
        /// Otherwise the current instance is prepared again with the new source. A null CurrentFile
        /// changes nothing and still returns true.
        /// </summary>
        public Task<bool> SetMediaPlayerDataSource(bool autoPlay, bool smooth, TimeSpan position)
        {
            if (Service.CurrentFile != null)
            {
                if (GetPlaybackStatus() == MediaPlayerStatus.Playing && smooth)
                {
                    Switch();
                }

                _requestedSmoothNext = false;
                
                var source = GetSource(Service.CurrentFile.Url, Service.CurrentFile.AuthToken);

                Player.Prepare(source);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Only the left value is used as a single level, applied to the current instance; a
        /// running crossfade overwrites it on its next tick but scales from the new `_volume`.
        /// </summary>
        public Task SetVolume(float leftVolume, float rightVolume)
        {
            SetVolume(Player, PlayerRenderers, leftVolume);
            _volume = leftVolume;

            return Task.CompletedTask;
        }

        /// <summary>
        /// The timer is created once and reused; enabling it again while it already runs has no
        /// further effect.
        /// </summary>
        public void StartTimer()
        {
            if (_timer == null)
            {
                _timer = new Timer
                {
                    Interval = 250,
                    AutoReset = true
                };

                _timer.Elapsed += TimerOnTick;
            }

            _timer.Enabled = true;
        }

        /// <summary>
        /// Stops both instances and the position timer; the crossfade timer and flags are left to
        /// `TransitionOnTick`/`StopTransition`.
        /// </summary>
        public Task Stop()
        {
            Player?.Stop();
            TransitionPlayer?.Stop();

            _timer?.Stop();

            StopTimer();

            return Task.CompletedTask;
        }

        public void StopTimer()
        {
            _timer?.Stop();
        }

        /// <summary>
        /// The media session's playback state code for each MediaPlayerStatus. Anything not
        /// listed maps to None.
        /// </summary>
        internal static int GetCompatValueByStatus(MediaPlayerStatus state)
        {
            switch (state)
            {
                case MediaPlayerStatus.Buffering:
                    return (int)PlaybackStateCode.Buffering;
                case MediaPlayerStatus.Failed:
                    return (int)PlaybackStateCode.Error;
                case MediaPlayerStatus.Loading:
                    return (int)PlaybackStateCode.SkippingToQueueItem;
                case MediaPlayerStatus.Paused:
                    return (int)PlaybackStateCode.Paused;
                case MediaPlayerStatus.Playing:
                    return (int)PlaybackStateCode.Playing;
                case MediaPlayerStatus.Stopped:
                    return (int)PlaybackStateCode.Stopped;
                default:
                    return (int)PlaybackStateCode.None;
            }
        }

        /// <summary>
        /// Ended and idle both count as Stopped. Any code not listed is treated as Failed.
        /// </summary>
        internal MediaPlayerStatus GetStatusByIntValue(int state)
        {
            switch (state)
            {
                case IPlayer.StateEnded: return MediaPlayerStatus.Stopped;
                case IPlayer.StateBuffering: return MediaPlayerStatus.Buffering;
                // Ready is reported as Playing or Paused from _mediaPlayer.PlayWhenReady, not
                // from the current Player. Play and Pause set both players together.
                case IPlayer.StateReady: return _mediaPlayer.PlayWhenReady ? MediaPlayerStatus.Playing : MediaPlayerStatus.Paused;
                case IPlayer.StateIdle: return MediaPlayerStatus.Stopped;
                default: return MediaPlayerStatus.Failed;
            }
        }

        /// <summary>
        /// `Cancel(false)` lets a run already in progress finish. Zero progress is then reported,
        /// so listeners do not keep a stale value.
        /// </summary>
        private void CancelBufferingTask()
        {
            _scheduledFuture?.Cancel(false);

            Service?.OnBufferingChanged(new BufferingChangedEventArgs(0, TimeSpan.Zero));
        }

        /// <summary>
        /// Unknown or negative durations, and a null player, give zero; callers treat zero as "not
        /// yet known".
        /// </summary>
        private TimeSpan GetDuration(IExoPlayer player)
        {
            var duration = player?.Duration;

            return duration > 0 ? TimeSpan.FromMilliseconds(duration.Value) : TimeSpan.Zero;
        }

        /// <summary>
        /// Each call builds a new bandwidth meter and factory; the user agent comes from the
        /// application's name.
        /// </summary>
        private IDataSourceFactory GetHttpFactory(string authToken)
        {
            var bandwidthMeter = new DefaultBandwidthMeter();
            var dataSourceFactory = new DefaultHttpDataSourceFactory(Com.Google.Android.Exoplayer2.Util.Util.GetUserAgent(Service, Service.ApplicationInfo.Name), bandwidthMeter);

            // The service headers are copied into a new dictionary, so setting Authorization does
            // not change the shared set.
            var requestHeaders = Service?.RequestHeaders != null
                ? new System.Collections.Generic.Dictionary<string, string>(Service.RequestHeaders)
                : new System.Collections.Generic.Dictionary<string, string>();

            if (!string.IsNullOrEmpty(authToken))
            {
                // The track's token replaces an Authorization entry of the service headers.
                requestHeaders["Authorization"] = "Bearer " + authToken;
            }

            return new HttpSourceFactory(dataSourceFactory, requestHeaders);
        }

        private TimeSpan GetPosition(IExoPlayer player)
        {
            var position = player?.CurrentPosition;

            return position > 0 ? TimeSpan.FromMilliseconds(position.Value) : TimeSpan.Zero;
        }

        /// <summary>
        /// Any URL that is not http or https is read as a local file. File paths are escaped with
        /// `EscapeDataString` before parsing, while web URLs are parsed as given.
        /// </summary>
        private IMediaSource GetSource(string url, string authToken)
        {
            Android.Net.Uri uri;
            IDataSourceFactory dataSourceFactory;

            if (!URLUtil.IsHttpUrl(url) && !URLUtil.IsHttpsUrl(url))
            {
                //Provides data from the file system (that is already on the device).
                dataSourceFactory = new FileDataSource.Factory();
            }
            else
            {
                dataSourceFactory = GetHttpFactory(authToken);
            }

            uri = dataSourceFactory is FileDataSource.Factory ? Android.Net.Uri.Parse(System.Uri.EscapeDataString(url)) : Android.Net.Uri.Parse(url);

            // A progressive source reads a single media file directly.
            return new ProgressiveMediaSource.Factory(dataSourceFactory).CreateMediaSource(uri);
        }


        /// <summary>
        /// The guard keeps `TimeSpan.FromMilliseconds` from overflowing on an out-of-range buffered
        /// position.
        /// </summary>
        private void OnBuffering()
        {
            if (Player == null || Player.BufferedPosition > TimeSpan.MaxValue.TotalMilliseconds - 100)
                return;

            Service?.OnBufferingChanged(new BufferingChangedEventArgs(Player.BufferedPercentage,
                TimeSpan.FromMilliseconds(
                    Convert.ToInt64(Player.BufferedPosition))));
        }

        /// <summary>
        /// Buffering cancels any running poll before starting a new one, so only one poll reports
        /// at a time.
        /// </summary>
        private void OnStatusChangedHandler(StatusChangedEventArgs args)
        {
            switch (args.Status)
            {
                case MediaPlayerStatus.Buffering:
                    CancelBufferingTask();
                    StartBufferingSchedule();
                    break;
                case MediaPlayerStatus.Playing:
                    StartTimer();

                    break;
                case MediaPlayerStatus.Stopped:
                case MediaPlayerStatus.Failed:
                    CancelBufferingTask();
                    break;
            }
        }

        /// <summary>
        /// Each instance has its own renderers, so the two players can sound at different levels
        /// during a crossfade. Renderers whose TrackType is not 1 get no message.
        /// </summary>
        private void SetVolume(IExoPlayer player, IRenderer[] renderers, float volume)
        {
            foreach (var renderer in renderers)
            {
                if (renderer.TrackType == 1)
                {
                    player.CreateMessage(renderer).SetType(2).SetPayload(volume).Send();
                }
            }
        }

        /// <summary>
        /// The executor thread only posts `OnBuffering` to a Handler bound to the calling thread's
        /// looper, so the player is read there and not on the executor thread. The first run is
        /// after 100 ms, then every 1000 ms.
        /// </summary>
        private void StartBufferingSchedule()
        {
            var handler = new Handler();

            var bufferingTask = new Java.Lang.Runnable(() =>
            {
                handler.Post(OnBuffering);
            });

            if(!_executorService.IsShutdown)
                _scheduledFuture = _executorService.ScheduleAtFixedRate(bufferingTask, 100, 1000,
                    TimeUnit.Milliseconds);
        }

        /// <summary>
        /// The outgoing instance is muted and stopped, and the current one gets back the full user
        /// volume. The flags are cleared even when no transition was running.
        /// </summary>
        private void StopTransition()
        {
            if (IsTransitioning)
            {
                DebugHelper.Log("Stop Transition.");
                
                _transitionTimer.Stop();

                SetVolume(TransitionPlayer, TransitionRenderers, 0);
                SetVolume(Player, PlayerRenderers, _volume);

                _totalGap = null;
                _maxEndTransitionPosition = null;

                TransitionPlayer.Stop();
            }

            _requestedSmoothNext = false;
            IsTransitioning = false;
        }
        
        /// <summary>
        /// Called before the new source is prepared. After the flip, `Player` is the previously
        /// idle instance and is muted until the fade raises it, while `TransitionPlayer` keeps
        /// playing the old track. The fade state is reset so that the first usable tick measures it
        /// again.
        /// </summary>
        private void Switch()
        {
            IsTransitioning = true;

            if (_transitionPlayer == null)
            {
                var mLibFlacAudioRenderer = new LibflacAudioRenderer();
                var mAudioRenderer = new MediaCodecAudioRenderer(Service, MediaCodecSelector.Default);

                _transitionRenderers = new IRenderer[]
                {
                    mLibFlacAudioRenderer,
                    mAudioRenderer
                };

                var playerBuilder = new ExoPlayerBuilder(Service, _transitionRenderers);

                _transitionPlayer = playerBuilder.Build();

                _transitionListener = new ExoPlayerListener(this, true);

                _transitionPlayer.AddListener(_transitionListener);
            }

            _switched = !_switched;

            PlayerListener.IsTransitionPlayer = false;
            TransitionListener.IsTransitionPlayer = true;

            SetVolume(Player, PlayerRenderers, 0);

            _totalGap = null;
            _maxEndTransitionPosition = null;

            if (_transitionTimer == null)
            {
                _transitionTimer = new Timer
                {
                    Interval = 100,
                    AutoReset = true
                };

                _transitionTimer.Elapsed += TransitionOnTick;
            }

            _transitionTimer.Enabled = true;
        }
        
        /// <summary>
        /// Runs on a timer thread every 250 ms. Example: duration 200000 ms, position 192000 ms
        /// gives rem 8000, which is below 10000 and above 500, so the next file is requested once.
        /// Zero duration or position (unknown) skips the check.
        /// </summary>
        private void TimerOnTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            Service?.OnPlayingChanged(new PlayingChangedEventArgs(0, Position, Duration));

            HybridPlayerService.Callback?.PlayingChanged(Position, Duration);
            
            if (EnableSmoothTransitionOnMediaEnded && !_requestedSmoothNext)
            {
                #region Smooth Transition //Requires ExoPlayer

                var duration = Duration;
                var position = Position;

                if (Math.Abs(duration.TotalMilliseconds) > 1 && Math.Abs(position.TotalMilliseconds) > 1)
                {
                    var rem = duration.TotalMilliseconds - position.TotalMilliseconds;

                    if (rem < MaximumTransitionDuration && rem > 500 && !_requestedSmoothNext)
                    {
                        _requestedSmoothNext = true;

                        DebugHelper.Log("Request smooth next.");

                        Service?.OnMediaFinished(new MediaFinishedEventArgs(Service?.CurrentFile, true));
                        HybridPlayerService.Callback?.MediaFinished(Service?.CurrentFile, true);
                    }
                }

                #endregion
            }
        }
     
        /// <summary>
        /// Example: the outgoing track is 240000 ms long and at 230000 ms on the first usable tick,
        /// so the cap is 240000, `_totalGap` is 10000 and the ratio starts at 1. At 235000 ms the
        /// ratio is 0.5, and with `_volume` 1 both players sit at 0.5. Once the position passes the
        /// end, the ratio turns negative, the volume leaves 0..1 and `StopTransition` runs. For a
        /// 300000 ms track at 100000 ms, the cap of 110000 ends the fade 10 s later.
        /// </summary>
        private void TransitionOnTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsTransitioning)
            {
                var transitionDuration = GetDuration(TransitionPlayer);
                var transitionPosition = GetPosition(TransitionPlayer);

                if (Math.Abs(transitionDuration.TotalMilliseconds) > 1 &&
                    Math.Abs(transitionPosition.TotalMilliseconds) > 1)
                {
                    if (_maxEndTransitionPosition == null)
                    {
                        _maxEndTransitionPosition = transitionPosition.TotalMilliseconds +
                                                    MaximumTransitionDuration;
                    }

                    var transitionEndPosition = transitionDuration.TotalMilliseconds;

                    if (transitionDuration.TotalMilliseconds > _maxEndTransitionPosition)
                        transitionEndPosition = _maxEndTransitionPosition.Value;

                    var transitionRemaining = transitionEndPosition -
                                              transitionPosition.TotalMilliseconds;

                    if (!_totalGap.HasValue)
                        _totalGap = transitionRemaining;

                    var ratio = transitionRemaining / _totalGap.Value;

                    // The outgoing track fades down with the ratio while the current track rises
                    // with its complement.
                    var transitionVolume = _volume * ratio;
                    var playerVolume = _volume * (1 - ratio);

                    if (transitionVolume >= 0 && transitionVolume <= 1)
                    {
                        SetVolume(TransitionPlayer, TransitionRenderers, (float) transitionVolume);
                    }
                    else
                    {
                        StopTransition();
                    }

                    if (playerVolume >= 0 && playerVolume <= 1)
                    {
                        SetVolume(Player, PlayerRenderers, (float) playerVolume);
                    }
                    else
                    {
                        StopTransition();
                    }
                }
            }
            else
            {
                StopTransition();
            }
        }
    }
}
