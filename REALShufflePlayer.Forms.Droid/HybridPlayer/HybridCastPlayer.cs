/*
 * Plays tracks on a Cast receiver through ExoPlayer's CastPlayer, behind the same hybrid-player
 * contract that HybridPlayerService drives. The constructor binds to the shared CastContext and
 * registers the class as session-availability listener, plus a CastPlayerListener for player
 * events. An AutoResetEvent lets WaitForSession block until a session is connected.
 * InitializePlayer must supply Service before Play, SetMediaPlayerDataSource or the duration
 * lookup, because they read Service.CurrentFile. While the timer runs, each one-second tick copies
 * the receiver position and pushes position and duration to the service and the static callback.
 */
using Android.Gms.Cast.Framework;
using Com.Google.Android.Exoplayer2.Ext.Cast;
using Android.Gms.Common.Images;
using Android.Net;
using Android.Gms.Cast;
using Com.Google.Android.Exoplayer2;
using System;
using System.Threading.Tasks;
using HybridPlayerType = REALShufflePlayer.Forms.Models.HybridPlayerType;
using Plugin.MediaManager.Abstractions;
using REALShufflePlayer.Forms.Interfaces;
using System.Threading;
using Plugin.MediaManager.Abstractions.Enums;
using System.Timers;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Droid.Services;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    [System.ComponentModel.Localizable(false)]
    public class HybridCastPlayer : Java.Lang.Object, IHybridPlayerPlayerDroid, ISessionAvailabilityListener
    {
        public TimeSpan Position { get; set; } = TimeSpan.Zero;

        internal readonly CastContext CastContext;
        internal readonly CastPlayer CastPlayer;

        /// <summary>
        /// Starts at -1, which matches none of ExoPlayer's IPlayer state constants mapped in
        /// GetStatusByIntValue.
        /// </summary>
        internal int LastPlayState = -1;

        private readonly CastPlayerListener _playerListener;
        private System.Timers.Timer _timer;
        /// <summary>
        /// Signalled when a session is connected, either at construction or from
        /// OnCastSessionAvailable; being auto-reset, one successful WaitOne consumes the signal.
        /// </summary>
        private readonly AutoResetEvent _waitForSession;

        public HybridCastPlayer()
        {
            CastContext = CastContext.SharedInstance;

            _waitForSession = new AutoResetEvent(false);

            // if the session is already available set the wait handle
            if (CastContext.CastState == CastStates.Connected)
            {
                _waitForSession.Set();
            }

            _playerListener = new CastPlayerListener(this, false);
            CastPlayer = new CastPlayer(CastContext);
            // The availability listener is registered before the player listener, so session
            // callbacks can signal _waitForSession from construction onward.
            CastPlayer.SetSessionAvailabilityListener(this);
            CastPlayer.AddListener(_playerListener);
        }

        /// <summary>
        /// The WaitOne result (signalled or 30-second timeout) is discarded; the answer is read
        /// from CastState afterwards. A timeout still yields true if the session connected
        /// meanwhile, and a signal yields false if the state is no longer Connected.
        /// </summary>
        public async Task<bool> WaitForSession()
        {
            await Task.Run(() =>
            {
                return _waitForSession.WaitOne(30000);
            });

            return CastContext.CastState == CastStates.Connected;
        }

        /// <summary>
        /// Only stores the service; nothing on the receiver is touched.
        /// </summary>
        public Task InitializePlayer(HybridPlayerService service)
        {
            Service = service;

            return Task.CompletedTask;
        }

        public void OnCastSessionAvailable()
        {
            DebugHelper.Log("OnCastSessionAvailable");

            // Notify the wait handle that the session is available and cast playback can proceed
            _waitForSession?.Set();
        }

        public void OnCastSessionUnavailable()
        {
            DebugHelper.Log("OnCastSessionUnavailable");
        }

        public TimeSpan Buffered
        {
			get
			{
                var buffered = CastPlayer?.BufferedPosition;
                // BufferedPosition is in milliseconds and is null here only when CastPlayer is
                // null; zero or negative values report TimeSpan.Zero.
                if (buffered != null && buffered > 0)
                {
                    return TimeSpan.FromMilliseconds(buffered.Value);
                }

				return TimeSpan.Zero;
			}
        }

		public TimeSpan Duration
        {
            // Taken from the track metadata in seconds, not from the receiver. For example, a
            // Duration of 215 gives 00:03:35.
            get => GetDuration(CastPlayer);
        }
        public HybridPlayerService Service { get; set; }

        public HybridPlayerType Type => HybridPlayerType.Cast;

        public MediaPlayerStatus GetPlaybackStatus()
        {
            if (CastPlayer != null)
            {
                return GetStatusByIntValue(CastPlayer.PlaybackState);
            }

            return MediaPlayerStatus.Stopped;
        }

        /// <summary>
        /// A ready player is split by PlayWhenReady into Playing or Paused; idle and ended both
        /// report Stopped, and any other value reports Failed.
        /// </summary>
        internal MediaPlayerStatus GetStatusByIntValue(int state)
        {
            switch (state)
            {
                case IPlayer.StateReady:
                    return CastPlayer.PlayWhenReady ? MediaPlayerStatus.Playing : MediaPlayerStatus.Paused;
                case IPlayer.StateBuffering:
                    return MediaPlayerStatus.Buffering;
                case IPlayer.StateIdle:
                    return MediaPlayerStatus.Stopped;
                case IPlayer.StateEnded:
                    return MediaPlayerStatus.Stopped;
                default:
                    return MediaPlayerStatus.Failed;
            }
        }

        public Task Pause(bool manual = false)
        {
			if (CastPlayer != null)
            {
				CastPlayer.PlayWhenReady = false;
            }

            if (Service != null)
            {
                // The non-short-circuit OR is true unless the pause is transient and not manual.
                // TransientPaused true with manual false gives false; manual true always gives
                // true.
                Service.ManuallyPaused = !Service.TransientPaused | manual;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// A non-zero position is seeked before PlayWhenReady is set; autoPlay false leaves the
        /// loaded item paused at that position.
        /// </summary>
        public async Task Play(bool autoPlay, TimeSpan position, IMediaFile mediaFile = null)
        {
            if (position != TimeSpan.Zero)
            {
                await Seek(position);
            }

			CastPlayer.PlayWhenReady = autoPlay;
            Service.ManuallyPaused = false;
        }

        public Task<bool> Seek(TimeSpan position)
        {
            // Convert.ToInt64 rounds to the nearest whole millisecond, with halves going to the
            // even value (1500.5 gives 1500). The result is true whether or not a player exists.
            var milliseconds = Convert.ToInt64(position.TotalMilliseconds);
            CastPlayer?.SeekTo(milliseconds);

            return Task.FromResult(true);
        }

        /// <summary>
        /// Loads a one-item queue, starts at index 0 at the given offset, with repeat off. The
        /// (long) cast truncates fractional milliseconds. With no current file nothing is loaded,
        /// but true is still returned.
        /// </summary>
        public async Task<bool> SetMediaPlayerDataSource(bool autoPlay, bool smooth, TimeSpan position)
        {
            if (Service.CurrentFile != null)
            {
                var item = await GetMediaQueueItemAsync();
                var items = new[] { item };

                CastPlayer.LoadItems(items, 0, (long)position.TotalMilliseconds, Player.RepeatModeOff);
            }

            return true;
        }

        /// <summary>
        /// Non-remote files go through LocalAudioFileServer, which returns both a track URL and a
        /// cover URL. The embedded-picture flag is set only when album art exists and is not
        /// placeholder art. Remote files pass their own URL and AlbumArtUri.
        /// </summary>
        private async Task<MediaQueueItem> GetMediaQueueItemAsync()
        {
			string url;
			string coverUrl = null;
			if (Service.CurrentFile.Availability != ResourceAvailability.Remote)
			{
				var isEmbeddedPicture = Service.CurrentFile.Metadata.AlbumArt != null && !Service.CurrentFile.Metadata.HasPlaceholderArt;

				(url, coverUrl) = await LocalAudioFileServer.ServeAudioFile(Service.CurrentFile.Url, isEmbeddedPicture);
			}
			else
			{
                url = Service.CurrentFile.Url;
                coverUrl = Service.CurrentFile.Metadata.AlbumArtUri;
			}

			var metadata = new MediaMetadata(MediaMetadata.MediaTypeMusicTrack);

			// A missing or empty cover falls back to a fixed image address, so the metadata always
			// carries exactly one image.
			if (string.IsNullOrEmpty(coverUrl))
			{
				coverUrl = "https://media-host.example/images/cover.jpg";
			}
			
            metadata.AddImage(new WebImage(Android.Net.Uri.Parse(coverUrl)));
            metadata.PutString(MediaMetadata.KeyAlbumArtist, Service.CurrentFile.Metadata.AlbumArtist);
            metadata.PutString(MediaMetadata.KeyAlbumTitle, Service.CurrentFile.Metadata.Album);
            metadata.PutString(MediaMetadata.KeyArtist, Service.CurrentFile.Metadata.Artist);
            metadata.PutString(MediaMetadata.KeyTitle, Service.CurrentFile.Metadata.DisplayTitle);

            // Sent as a buffered (non-live) stream, using the file's own content type.
            var mediaInfo = new MediaInfo.Builder(url)
                .SetStreamType(MediaInfo.StreamTypeBuffered)
                .SetContentType(Service.CurrentFile.ContentType)
                .SetMetadata(metadata)
                .Build();

            return new MediaQueueItem.Builder(mediaInfo).Build();
        }

		/// <summary>
		/// Volume is not changed by this player; the call completes immediately.
		/// </summary>
		public Task SetVolume(float leftVolume, float rightVolume)
		{
			return Task.CompletedTask;
        }

        private TimeSpan GetDuration(CastPlayer player)
        {
            if (Service?.CurrentFile?.Metadata != null)
            {
                return TimeSpan.FromSeconds(Service.CurrentFile.Metadata.Duration);
            }

            return TimeSpan.Zero;
        }

        /// <summary>
        /// The timer is created once and reused across calls; later calls only re-enable it, firing
        /// every 1000 ms.
        /// </summary>
        public void StartTimer()
        {
            if (_timer == null)
            {
                _timer = new System.Timers.Timer();
                _timer.Interval = 1000;
                _timer.AutoReset = true;
                _timer.Elapsed += TimerOnTick;
            }
            _timer.Enabled = true;
        }

        /// <summary>
        /// Runs on a timer thread; the reads and notifications are wrapped in Helper.RunUi.
        /// CurrentPosition is in milliseconds, and Position keeps its last value when CastPlayer is
        /// null.
        /// </summary>
        private void TimerOnTick(object sender, ElapsedEventArgs e)
        {
            Helper.RunUi(() =>
            {
                var duration = Duration;
                if (CastPlayer != null)
                {
                    Position = TimeSpan.FromMilliseconds(CastPlayer.CurrentPosition);
                }

                Service?.OnPlayingChanged(new Plugin.MediaManager.Abstractions.EventArguments.PlayingChangedEventArgs(0, Position, duration));
                HybridPlayerService.Callback?.PlayingChanged(Position, duration);
            });
        }

        /// <summary>
        /// Stops playback, detaches the session listener, then releases the CastPlayer; this
        /// instance cannot play again afterwards.
        /// </summary>
        public Task Stop()
        {
            CastPlayer?.Stop();
            CastPlayer?.SetSessionAvailabilityListener(null);

            CastPlayer?.Release();

			_timer?.Stop();

            StopTimer();

            return Task.CompletedTask;
        }

        public void StopTimer()
        {
        }
    }
}
