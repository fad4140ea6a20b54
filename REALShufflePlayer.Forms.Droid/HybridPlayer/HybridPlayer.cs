using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.MediaSession;
using REALShufflePlayer.Forms.Interfaces;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    /// <summary>
    /// The media manager's audio player. It binds HybridPlayerService and drives one engine at a
    /// time: HybridExoPlayer by default, or the cast, Fire TV or Spotify player switched to.
    /// </summary>
    public class HybridPlayer : Java.Lang.Object, IAudioPlayer, IHybridPlayer, IServiceConnection
    {
        private readonly MediaSessionManager _sessionManager;
        private readonly IHybridPlayerPlayerDroid _defaultPlayer = new HybridExoPlayer();
        private TaskCompletionSource<HybridPlayerService> _service = new TaskCompletionSource<HybridPlayerService>();
        private IHybridPlayerPlayerDroid _player;
        private bool _timerRunning;

        public HybridPlayer(MediaSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
            _player = _defaultPlayer;
            BindMediaPlayerService();
        }

        public IPlaybackCallback Callback
        {
            get => HybridPlayerService.Callback;
            set => HybridPlayerService.Callback = value;
        }

        public MediaPlayerStatus Status => _player.GetPlaybackStatus();

        public TimeSpan Position => _player.Position;

        public TimeSpan Duration => _player.Duration;

        public void BindMediaPlayerService()
        {
            var intent = new Intent(Application.Context, typeof(HybridPlayerService));
            Application.Context.BindService(intent, this, Bind.AutoCreate);
        }

        public void UnbindMediaPlayerService()
        {
            Application.Context.UnbindService(this);
            _service = new TaskCompletionSource<HybridPlayerService>();
        }

        public async void OnServiceConnected(ComponentName name, IBinder service)
        {
            var hybridService = ((HybridPlayerServiceBinder)service).Service;
            hybridService.SessionManager = _sessionManager;
            await InitializePlayer(_player, hybridService);
            _service.TrySetResult(hybridService);
        }

        public void OnServiceDisconnected(ComponentName name)
        {
        }

        /// <summary>
        /// Hands the file to the service and lets the engine load it, crossfading when smooth, then
        /// starts it at position when autoPlay. Without a file the current one resumes.
        /// </summary>
        public async Task Play(bool autoPlay, bool smooth, TimeSpan position, IMediaFile mediaFile = null)
        {
            var service = await _service.Task;

            if (mediaFile != null)
            {
                service.CurrentFile = mediaFile;
                await _player.SetMediaPlayerDataSource(autoPlay, smooth, position);
            }

            await _player.Play(autoPlay, position, mediaFile);
        }

        public Task Pause() => _player.Pause(true);

        public Task Stop() => _player.Stop();

        public Task Seek(TimeSpan position) => _player.Seek(position);

        public Task<IHybridPlayerPlayer> GetCurrentPlayer()
        {
            return Task.FromResult<IHybridPlayerPlayer>(_player);
        }

        /// <summary>
        /// Stops the current engine and initialises the new one with the service; null switches
        /// back to the default engine.
        /// </summary>
        public async Task SwitchPlayer(IHybridPlayerPlayer player)
        {
            var next = (IHybridPlayerPlayerDroid)player ?? _defaultPlayer;

            if (next == _player)
                return;

            var timerRunning = StopTimer();
            await _player.Stop();
            _player = next;
            await InitializePlayer(_player, await _service.Task);

            if (timerRunning)
                StartTimer();
        }

        /// <summary>
        /// Not every engine keeps the service InitializePlayer is given, so it is set here too.
        /// </summary>
        private static Task InitializePlayer(IHybridPlayerPlayerDroid player, HybridPlayerService service)
        {
            player.Service = service;
            return player.InitializePlayer(service);
        }

        public bool StartTimer()
        {
            if (_timerRunning)
                return false;

            _player.StartTimer();
            _timerRunning = true;
            return true;
        }

        public bool StopTimer()
        {
            if (!_timerRunning)
                return false;

            _player.StopTimer();
            _timerRunning = false;
            return true;
        }
    }
}
