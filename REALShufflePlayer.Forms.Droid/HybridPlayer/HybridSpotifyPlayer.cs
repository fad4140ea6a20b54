/*
 * Drives playback through the Spotify App Remote SDK for the hybrid player service and keeps
 * position, duration and status in step with the remote player. InitializePlayer connects and
 * blocks until OnConnected or OnFailure releases the shared wait handle, after which player-state
 * events arrive through OnEvent. Between events, a one-second timer advances the position locally
 * and detects the approaching end of a track. It pauses the track, and the resulting state event
 * reports the finish. All failures go through ProcessError, which turns SDK exceptions into
 * localized messages for the service and the static callback.
 */
using System;
using System.Threading;
using Android.Content;
using Android.Media.Session;
using Android.Runtime;
using Com.Spotify.Android.Appremote.Api;
using Com.Spotify.Protocol.Client.Subscription;
using Com.Spotify.Protocol.Types;
using Com.Spotify.Protocol.Client;
using Com.Spotify.Android.Appremote.Api.Error;
using Newtonsoft.Json.Linq;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Abstractions.EventArguments;
using REALShufflePlayer.Forms.Droid;
using REALShufflePlayer.Forms.Droid.HybridPlayer;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using System.Threading.Tasks;
using Android.OS;
using Com.Spotify.Protocol.Error;
using Com.Spotify.Protocol.Mappers;
using Java.Lang;
using Plugin.MediaManager.Abstractions;
using Exception = System.Exception;
using String = System.String;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    [REALShufflePlayer.Shared.Models.Preserve(AllMembers = true)]
    public class HybridSpotifyPlayer : Java.Lang.Object, IHybridPlayerPlayerDroid, IHybridPlayerPlayer, Com.Spotify.Android.Appremote.Api.IConnectorConnectionListener, IEventCallback, ISpotifyConnect
    {
        /// <summary>
        /// Blocks overlapping InitializePlayer calls while a connection attempt is still pending.
        /// </summary>
        private bool _isInitializing;

        /// <summary>
        /// Set by the timer when fewer than three seconds remain; the next state event then reports
        /// the track as finished.
        /// </summary>
        private bool _requestFinish;
        /// <summary>
        /// Makes sure MediaFinished is raised only once per track, even if more state events
        /// follow.
        /// </summary>
        private bool _requestedFinish;

        /// <summary>
        /// Fires every second while the remote player is playing, to move Position forward between
        /// state events.
        /// </summary>
        private readonly System.Timers.Timer _timer;

        /// <summary>
        /// Created only when a connect call is started, and released by OnConnected or OnFailure.
        /// </summary>
        private AutoResetEvent _waitForConnectionResetEvent;

        private SpotifyAppRemote _spotifyAppRemote;
        /// <summary>
        /// Last reported status; StatusChange compares against it to skip repeated notifications.
        /// </summary>
        private MediaPlayerStatus _currentStatus;

        /// <summary>
        /// JNI activation constructor; it does not create the timer, so _timer is null on instances
        /// built this way.
        /// </summary>
        public HybridSpotifyPlayer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public HybridSpotifyPlayer()
        {
            _timer = new System.Timers.Timer(1000);
            _timer.Elapsed += SecondsTimer_Elapsed;
        }

        /// <summary>
        /// A remote that exists but has dropped its connection also counts as disconnected, so
        /// every API call below is skipped.
        /// </summary>
        private bool IsConnected => _spotifyAppRemote != null && _spotifyAppRemote.IsConnected;

        public async Task InitializePlayer(HybridPlayerService service)
        {
            // A second call made while a connection is pending returns at once, without waiting
            // for that connection.
            if (_isInitializing) return;
            _isInitializing = true;

            try
            {
                // If the remote is already connected, no wait handle is created, so the wait below
                // is skipped.
                if (!IsConnected)
                {
                    var connectionParams = new ConnectionParams.Builder("YOUR_SPOTIFY_CLIENT_ID")
                        .SetRedirectUri("com.example.player:/oauth2redirect")
                        .SetJsonMapper(new SpotifyJsonMapper())
                        .ShowAuthView(true)
                        .Build();

                    var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;

                    _waitForConnectionResetEvent = new AutoResetEvent(false);
                    SpotifyAppRemote.Connect(activity, connectionParams, this);
                }

                // The wait runs on a pool thread, so the caller's thread is not blocked while the
                // connection listener is pending.
                if (_waitForConnectionResetEvent != null)
                {
                    await Task.Run(() => _waitForConnectionResetEvent?.WaitOne());
                }
                // Cleared so that later listener callbacks no longer signal a handle that nobody
                // is waiting on.
                _waitForConnectionResetEvent = null;            
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
                ProcessError(e);
            }
            finally
            {
                _isInitializing = false;
            }
        }

        /// <summary>
        /// Connection callback; it stores the remote, subscribes to player-state events and
        /// releases InitializePlayer.
        /// </summary>
        public void OnConnected(SpotifyAppRemote spotifyAppRemote)
        {            
            DebugHelper.Log("Spotify App Remote connected!");

            _spotifyAppRemote = spotifyAppRemote;
            if (IsConnected)
            {
                // From here on, each state change in the Spotify app calls OnEvent on this
                // instance.
                _spotifyAppRemote.PlayerApi.SubscribeToPlayerState().SetEventCallback(this);
            }

            _waitForConnectionResetEvent?.Set();
        }

        /// <summary>
        /// Reports the failure first, then releases the waiting initializer, so InitializePlayer
        /// finishes without an exception of its own.
        /// </summary>
        public void OnFailure(Java.Lang.Throwable throwable)
        {
            DebugHelper.Report(throwable, "Spotify App Remote connection error: " + throwable.Message);
            ProcessError(throwable);
            _waitForConnectionResetEvent?.Set();
            StatusChange(MediaPlayerStatus.Stopped);
        }

        public void OnEvent(Java.Lang.Object oPlayerState)
        {
            // The subscription delivers PlayerState objects, so the cast assumes that event type.
            var playerState = (PlayerState)oPlayerState;
            DebugHelper.Log($"HybridSpotify: Player state changed (IsPaused={playerState.IsPaused}, Position={playerState.PlaybackPosition}, Duration={playerState.Track?.Duration} Track={playerState.Track?.Uri})!");

            // Duration keeps its previous value when the state has no track.
            if (playerState.Track != null)
            { 
                Duration = TimeSpan.FromMilliseconds(playerState.Track.Duration);
            }
            Position = TimeSpan.FromMilliseconds(playerState.PlaybackPosition);

            // The local ticker runs only while playing, so a pause also freezes the position that
            // is shown.
            _timer.Enabled = !playerState.IsPaused;
            
            StatusChange(playerState.IsPaused ? MediaPlayerStatus.Paused : MediaPlayerStatus.Playing);
            
            Service?.OnPlayingChanged(new PlayingChangedEventArgs(0, Position, Duration));
            HybridPlayerService.Callback?.PlayingChanged(Position, Duration);

            // Completes the end-of-track handshake started in SecondsTimer_Elapsed: the pause
            // issued there triggers this event, which reports the finish.
            if (_requestFinish && !_requestedFinish)
            {
                _requestedFinish = true;
                DebugHelper.Log("HybridSpotify: Track has ended!");

                Service?.OnMediaFinished(new MediaFinishedEventArgs(Service?.CurrentFile, false));
                HybridPlayerService.Callback?.MediaFinished(Service?.CurrentFile, false);
            }
        }

        /// <summary>
        /// No separate buffer progress is available, so the whole track counts as buffered.
        /// </summary>
        public TimeSpan Buffered => Duration;

        public TimeSpan Duration { get; private set; }

        public TimeSpan Position { get; private set; }

        public HybridPlayerType Type => HybridPlayerType.Spotify;

        public MediaPlayerStatus GetPlaybackStatus()
        {
            // The cached status is ignored when the connection is gone.
            if (!IsConnected) 
            {
                return MediaPlayerStatus.Stopped;
            }

            return _currentStatus;
        }
    
        public async Task Pause(bool manual = false)
        {
            if (IsConnected)
            { 
                var result = await _spotifyAppRemote.PlayerApi.Pause().AwaitAsync();
                if (result.IsSuccessful)
                {                
                    // A transient pause (TransientPaused true, manual false) leaves ManuallyPaused
                    // false; every other combination sets it true.
                    Service.ManuallyPaused = !Service.TransientPaused || manual;
                    StatusChange(MediaPlayerStatus.Paused);
                }
                else
                {
                    ProcessError(result.Error, result.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Only resumes the current remote track; the position and media file arguments are not
        /// used here, and nothing happens when autoPlay is false.
        /// </summary>
        public async Task Play(bool autoPlay, TimeSpan position, IMediaFile mediaFile = null)
        {
            if (IsConnected && autoPlay)
            {
                var result = await _spotifyAppRemote.PlayerApi.Resume().AwaitAsync();
                if (result.IsSuccessful)
                { 
                    StatusChange(MediaPlayerStatus.Playing);
                }
                else
                {
                    ProcessError(result.Error, result.ErrorMessage);
                }
            }
        }
    
        public async Task<bool> Seek(TimeSpan position)
        {
            System.Console.WriteLine("SPOTIFYPLAYER: Seek");
            // The position is sent to the SDK as whole milliseconds; for example, 90.5 seconds
            // becomes 90500.
            return IsConnected && (await _spotifyAppRemote.PlayerApi.SeekTo(Convert.ToInt64(position.TotalMilliseconds)).AwaitAsync()).IsSuccessful;
        }

        public async Task<bool> SetMediaPlayerDataSource(bool autoPlay, bool smooth, TimeSpan position)
        {
            if (IsConnected)
            {
                // Clears the position, the duration and both finish flags, so the timer cannot
                // finish the new track early.
                Reset();
                var result = await _spotifyAppRemote.PlayerApi.Play(Service.CurrentFile.Url).AwaitAsync();
                if (result.IsSuccessful)
                { 
                    StatusChange(MediaPlayerStatus.Playing);

                    // Right after Play starts, a seek can fail, so it is retried.
                    if (position.TotalSeconds > 0)
                    {
                        // The counter goes from 5 down to 0, which allows up to six seek attempts
                        // with a one-second pause after each failure.
                        var seekTries = 5;
                        var seekWasSuccesful = false;
                        while (!seekWasSuccesful && seekTries >= 0)
                        {
                            seekTries--;
                            seekWasSuccesful = await Seek(position);

                            if (!seekWasSuccesful)
                            {
                                await Task.Run(async () =>
                                {
                                    await Task.Delay(1000);
                                });
                            }
                        }
                    }
                 
                    return true;
                }
                
                // Reached only when the Play call fails; the method then returns false.
                ProcessError(result.Error, result.ErrorMessage);
            }
            else
            {
                Console.WriteLine("Spotify player not connected!");
            }

            return false;
        }

        /// <summary>
        /// The volume arguments are ignored here.
        /// </summary>
        public Task SetVolume(float leftVolume, float rightVolume)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Intentionally empty; the timer is switched on and off from OnEvent instead.
        /// </summary>
        public void StartTimer()
        {
        }

        public async Task Stop()
        {
            // Pausing before disconnecting stops playback in the Spotify app, which would
            // otherwise continue.
            await Pause();
            if (_spotifyAppRemote != null)
            {
                SpotifyAppRemote.Disconnect(_spotifyAppRemote);
            }

            _timer?.Stop();
            Reset();
            StatusChange(MediaPlayerStatus.Stopped);
        }

        /// <summary>
        /// Called both before loading a new track and on Stop.
        /// </summary>
        private void Reset()
        {
            Duration = TimeSpan.Zero;
            Position = TimeSpan.Zero;
            _requestFinish = false;
            _requestedFinish = false;
        }

        public void StopTimer()
        {
        }

        public HybridPlayerService Service { get; set; }

        /// <summary>
        /// Estimates progress between state events; over time it can drift from Spotify's own
        /// position, until the next event corrects it.
        /// </summary>
        private async void SecondsTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Position = Position.Add(TimeSpan.FromSeconds(1));

            Service?.OnPlayingChanged(new PlayingChangedEventArgs(0, Position, Duration));
            HybridPlayerService.Callback?.PlayingChanged(Position, Duration);

            var timeDifference = Duration.TotalMilliseconds - Position.TotalMilliseconds;
            // Example: for a 200 s track at 197.5 s, the difference is 2500 ms, which is under
            // 3000, so the finish is requested; tracks of 10 s or less never trigger this.
            if (Duration.TotalSeconds > 10 && timeDifference < 3000 && !_requestedFinish && !_requestFinish)
            {
                DebugHelper.Log("HybridSpotify: Track is ending -> Finish on next status change!");
                _requestFinish = true;
                // The pause causes a state event, and OnEvent then raises MediaFinished.
                await Pause();
            }
        }

        /// <summary>
        /// Notifies the media session and the callback only when the status actually changes.
        /// </summary>
        private void StatusChange(MediaPlayerStatus newStatus)
        {
            if (newStatus != _currentStatus)
            {
                _currentStatus = newStatus;

                var compatValue = GetCompatValueByStatus(newStatus);
                Service?.SessionManager?.UpdatePlaybackState(compatValue, Position, "");
                HybridPlayerService.Callback?.StatusChanged(newStatus);
            }
        }
        
        /// <summary>
        /// Loading is shown to the media session as SkippingToQueueItem; statuses that are not
        /// listed map to None.
        /// </summary>
        private int GetCompatValueByStatus(MediaPlayerStatus state)
        {
            return state switch
            {
                MediaPlayerStatus.Buffering => (int)PlaybackStateCode.Buffering,
                MediaPlayerStatus.Failed => (int)PlaybackStateCode.Error,
                MediaPlayerStatus.Loading => (int)PlaybackStateCode.SkippingToQueueItem,
                MediaPlayerStatus.Paused => (int)PlaybackStateCode.Paused,
                MediaPlayerStatus.Playing => (int)PlaybackStateCode.Playing,
                MediaPlayerStatus.Stopped => (int)PlaybackStateCode.Stopped,
                _ => (int)PlaybackStateCode.None
            };
        }

        /// <summary>
        /// Asks Spotify Connect to move playback to this device; returns false when not connected.
        /// </summary>
        public async Task<bool> SwitchToLocalDevice()
        {
            return IsConnected && (await _spotifyAppRemote.ConnectApi.ConnectSwitchToLocalDevice().AwaitAsync()).IsSuccessful;
        }

        /// <summary>
        /// A null exception is replaced by one built from customMessage, so the switch below always
        /// has an object to test.
        /// </summary>
        private void ProcessError(System.Exception exception, string customMessage = null)
        {
            exception ??= new Exception(customMessage);

            var resultErrorMessage = !string.IsNullOrEmpty(customMessage) ? customMessage : exception?.Message;
            // The specific SDK exceptions are listed before the general SpotifyAppRemoteException,
            // so they receive their own messages.
            switch (exception)
            {
                case CouldNotFindSpotifyApp _:
                    resultErrorMessage = Strings.PleaseInstallSpotifyApp;
                    break;
                case NotLoggedInException _:
                case LoggedOutException _:
                    resultErrorMessage = Strings.PleaseLoginToSpotify;
                    break;
                case OfflineModeException _:
                    resultErrorMessage = Strings.PleaseDisableOfflineModeInSpotify;
                    break;
                case UnsupportedFeatureVersionException _:
                    resultErrorMessage = Strings.PleaseUpdateSpotify;
                    break;
                case SpotifyAppRemoteException _:
                    // The SDK's own text is kept after the generic configuration hint.
                    resultErrorMessage = Strings.EnsureValidSpotifyConfiguration + " → " + resultErrorMessage;
                    break;
            }

            Service?.OnMediaFailed(new MediaFailedEventArgs(resultErrorMessage, exception));
            HybridPlayerService.Callback?.MediaFailed(resultErrorMessage, exception);
        }
    }
}
