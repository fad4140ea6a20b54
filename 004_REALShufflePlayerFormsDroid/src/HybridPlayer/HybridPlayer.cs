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

        public TimeSpan Buffered => _player.Buffered;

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
            await _player.InitializePlayer(hybridService);
            _service.TrySetResult(hybridService);
        }

        public void OnServiceDisconnected(ComponentName name)
        {
        }

        /// <summary>
        /// Without a file this resumes the current one.
        /// </summary>
        public Task Play(IMediaFile mediaFile = null)
        {
            return mediaFile == null ? _player.Play(true, TimeSpan.Zero) : Play(true, false, TimeSpan.Zero, mediaFile);
        }

        /// <summary>
        /// Hands the file to the service and lets the engine load it, crossfading when smooth, then
        /// starts it at position when autoPlay.
        /// </summary>
        public async Task Play(bool autoPlay, bool smooth, TimeSpan position, IMediaFile mediaFile)
        {
            var service = await _service.Task;
            service.CurrentFile = mediaFile;
            await _player.SetMediaPlayerDataSource(autoPlay, smooth, position);
            await _player.Play(autoPlay, position, mediaFile);
        }

        public Task Pause() => _player.Pause(true);

        public Task Stop() => _player.Stop();

        public Task Seek(TimeSpan position) => _player.Seek(position);

        public Task SetVolume(float leftVolume, float rightVolume) => _player.SetVolume(leftVolume, rightVolume);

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
            await _player.InitializePlayer(await _service.Task);

            if (timerRunning)
                StartTimer();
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
