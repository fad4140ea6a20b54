/*
 * Wraps the platform media manager, fetched through the Xamarin.Forms dependency service, as a
 * playback device for songs played on this device. It registers itself as the audio player's
 * callback and passes failures, finishes, position changes and status changes on to a replaceable
 * outer callback. Along the way it starts or stops the player's timer as the status and the
 * background state change. Playing a song builds a one-item queue: it picks the Spotify or default
 * hybrid player to match the song type, turns the song into a media file with metadata and art,
 * and hands it to the media manager. Duration, Position and status fall back to zero or Stopped
 * while the media manager is not initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Abstractions.Implementations;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Models
{
    public class LocalPlaybackDevice : IPlaybackDevice, IRemoteDevice, IPlaybackCallback
    {
        private readonly IAlbumArtHelper _albumArtHelper;
        private readonly IPlatformService _platformService;

        /// <summary>
        /// When true, the hybrid player's timer is kept stopped; see IsBackground.
        /// </summary>
        private bool _isBackground;

        /// <summary>
        /// Holds the last media id that MediaChanged acted on, so the same id reported again does
        /// not trigger a second PlaySong.
        /// </summary>
        private string _lastRestoredSpotifyUri;

        public LocalPlaybackDevice(IPlaybackCallback callback)
        {
            DebugHelper.Log("Creating LocalPlaybackDevice");

            _platformService = DependencyService.Get<IPlatformService>();
            _albumArtHelper = DependencyService.Get<IAlbumArtHelper>();
            Callback = callback;

            // Player events reach this device first and are then relayed to Callback;
            // UpdateCallbacks registers it again.
            _platformService.GetMediaManager().AudioPlayer.Callback = this;
        }

        public IPlaybackCallback Callback { get; set; }
        public Song CurrentSong { get; private set; }

        public TimeSpan Duration => _platformService.IsMediaManagerInitialized()
            ? _platformService.GetMediaManager().Duration
            : TimeSpan.Zero;

        public string Id => "local_playback_device";

        public bool IsBackground
        {
            get => _isBackground;
            // Acts only on a real change. Going to the background stops the timer. Coming back
            // restarts it only if the current status is not Stopped, Paused or Failed, which
            // ResetTimer decides.
            set
            {
                if (_isBackground != value)
                {
                    _isBackground = value;

                    if (_isBackground)
                        StopTimer();
                    else
                        ResetTimer(GetStatusSync());
                }
            }
        }

        public string Icon => "musicnote.png";
        public string Name => "Local";

        public TimeSpan Position => _platformService.IsMediaManagerInitialized()
            ? _platformService.GetMediaManager().Position
            : TimeSpan.Zero;

        public CastDeviceType Type => CastDeviceType.None;

        public Task<MediaPlayerStatus> GetStatus()
        {
            return Task.FromResult(GetStatusSync());
        }

        public void MediaFailed(string desc, Exception exception)
        {
            Callback.MediaFailed(desc, exception);
        }

        public void MediaFinished(IMediaFile file, bool playNextSmooth)
        {
            Callback.MediaFinished(file, playNextSmooth);
        }

        public async Task Pause()
        {
            if (_platformService.IsMediaManagerInitialized())
                await _platformService.GetMediaManager().Pause();
        }

        public async Task Play()
        {
            await _platformService.GetMediaManager().Play();
        }

        /// <summary>
        /// Resolves the song's URI, auth token and content type, and marks the file Remote or Local
        /// from song.IsRemote. Automatic metadata extraction is turned off because the metadata is
        /// filled in from the song's own fields below.
        /// </summary>
        public static async Task<IMediaFile> CreateMediaFile(SongF song)
        {
            var uriWithAuthTokenAndContentType = await song.GetUriAndAuthToken();
            IMediaFile mediaFile =
                new MediaFile(uriWithAuthTokenAndContentType.Uri, MediaFileType.Audio,
                    song.IsRemote ? ResourceAvailability.Remote : ResourceAvailability.Local, song.UniqueId)
                {
                    AuthToken = uriWithAuthTokenAndContentType.AuthToken,
                    ContentType = uriWithAuthTokenAndContentType.ContentType,
                    ExtractMetadata = false
                };

            var mediaFileMetadata = new MediaFileMetadata
            {
                Title = song.Title,
                DisplayTitle = song.Title,
                Artist = song.DisplayArtist,
                AlbumArtist = song.DisplayArtist,
                Album = song.DisplayAlbum,
                Duration = (int) song.Duration.TotalSeconds
            };

            // Art is chosen in this order: the platform album art bytes, then the song's thumbnail
            // URI, then a placeholder cover with HasPlaceholderArt set.
            var albumArtHelper = DependencyService.Get<IAlbumArtHelper>();
            var albumArtData = await albumArtHelper.GetPlatformSpecificAlbumArtData(song);

            if (albumArtData == null && !string.IsNullOrEmpty(song.ThumbnailUri))
            {
                mediaFileMetadata.AlbumArtUri = song.ThumbnailUri;
                mediaFileMetadata.ArtUri = song.ThumbnailUri;
                mediaFileMetadata.DisplayIconUri = song.ThumbnailUri;
            }
            else if (albumArtData != null)
            {
                mediaFileMetadata.AlbumArt = albumArtData;
                mediaFileMetadata.Art = albumArtData;
                mediaFileMetadata.DisplayIcon = albumArtData;
            }
            else
            {
                if (Device.RuntimePlatform == Device.Android)
                    // For some reason using the default global placeholder album art for android does not work
                    mediaFileMetadata.Writer = "placeholder";
                var placeholderArtData =
                    await albumArtHelper.GetPlatformSpecificPlaceholderCover();
                mediaFileMetadata.AlbumArt = placeholderArtData;
                mediaFileMetadata.Art = placeholderArtData;
                mediaFileMetadata.DisplayIcon = placeholderArtData;
                mediaFileMetadata.HasPlaceholderArt = true;
            }

            mediaFile.Metadata = mediaFileMetadata;

            return mediaFile;
        }

        /// <summary>
        /// Returns true only when song is non-null and every step completes. A null song returns
        /// false without touching the queue. Any exception is reported and also gives false.
        /// </summary>
        public async Task<bool> Play(bool autoPlay, SongF song, TimeSpan position, bool smooth)
        {
            try
            {
                if (song != null)
                {
                    var newPlaylist = new List<IMediaFile>();

                    var mediaManager = _platformService.GetMediaManager();
                    // The player is switched before the queue is cleared and refilled, so the new
                    // one-item playlist goes to the player that matches the song type.
                    await SwitchPlaybackDeviceIfNeeded(mediaManager, song);
                    mediaManager.MediaQueue.Clear();
                    // Repeat is turned off, so the single queued song ends and MediaFinished is
                    // relayed instead of the song looping.
                    mediaManager.MediaQueue.Repeat = RepeatType.None;

                    var mediaFile = await CreateMediaFile(song);
                    newPlaylist.Add(mediaFile);

                    await mediaManager.Play(autoPlay, smooth, position, newPlaylist);
                    // CurrentSong is updated only after the media manager's Play has finished
                    // without throwing.
                    CurrentSong = song;
                    return true;
                }
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
            }

            return false;
        }

        /// <summary>
        /// Acts only when the audio player is an IHybridPlayer. If GetCurrentPlayer returns null,
        /// the current type defaults to Local on Android and AVPlayer elsewhere. For example, a
        /// Spotify song while AVPlayer is active switches to the Spotify player, and a non-Spotify
        /// song while Spotify is active calls SwitchPlayer(null). Every other combination leaves
        /// the player unchanged.
        /// </summary>
        private async Task SwitchPlaybackDeviceIfNeeded(IMediaManager mediaManager, SongF song)
        {
            if (song != null)
            {
                var playerRaw = mediaManager.AudioPlayer;

                if (playerRaw is IHybridPlayer playerManager)
                {
                    var hybridPlayer = await playerManager.GetCurrentPlayer();
                    var currentType = Device.RuntimePlatform == Device.Android
                        ? HybridPlayerType.Local
                        : HybridPlayerType.AVPlayer;

                    if (hybridPlayer != null)
                        currentType = hybridPlayer.Type;

                    if (song.Type == SongListType.SpotifyPlaylist && currentType != HybridPlayerType.Spotify)
                    {
                        var spotifyPlayer = _platformService.GetSpotifyHybridPlayer();
                        await playerManager.SwitchPlayer(spotifyPlayer);
                    }
                    else if (song.Type != SongListType.SpotifyPlaylist && currentType == HybridPlayerType.Spotify)
                    {
                        await playerManager.SwitchPlayer(null);
                    }
                }
            }
        }

        public void PlayingChanged(TimeSpan position, TimeSpan duration)
        {
            Callback.PlayingChanged(position, duration);
        }

        /// <summary>
        /// Stopped, Paused and Failed stop the timer; any other status starts it.
        /// </summary>
        public void ResetTimer(MediaPlayerStatus status)
        {
            if (status == MediaPlayerStatus.Stopped ||
                status == MediaPlayerStatus.Paused ||
                status == MediaPlayerStatus.Failed)
                StopTimer();
            else
                StartTimer();
        }

        public async Task Seek(TimeSpan position)
        {
            if (_platformService.IsMediaManagerInitialized())
                await _platformService.GetMediaManager().Seek(position);
        }

        /// <summary>
        /// The timer is adjusted before the outer callback sees the new status.
        /// </summary>
        public void StatusChanged(MediaPlayerStatus status)
        {
            ResetTimer(status);
            Callback.StatusChanged(status);
        }

        public async Task Stop()
        {
            if (_platformService.IsMediaManagerInitialized())
                await _platformService.GetMediaManager().Stop();
            // CurrentSong is cleared even when the media manager was not initialized and nothing
            // was stopped.
            CurrentSong = null;
        }

        /// <summary>
        /// Replaces the outer callback and registers this device again on the media manager's
        /// current audio player.
        /// </summary>
        public void UpdateCallbacks(IPlaybackCallback pageCallback)
        {
            Callback = pageCallback;
            _platformService.GetMediaManager().AudioPlayer.Callback = this;
        }

        private MediaPlayerStatus GetStatusSync()
        {
            return _platformService.IsMediaManagerInitialized()
                ? _platformService.GetMediaManager().Status
                : MediaPlayerStatus.Stopped;
        }

        /// <summary>
        /// Only hybrid players have a timer here. The message is logged only when the player's
        /// StartTimer returns true, and StopTimer works the same way.
        /// </summary>
        private void StartTimer()
        {
            if (_platformService.IsMediaManagerInitialized())
            {
                var player = _platformService.GetMediaManager().AudioPlayer as IHybridPlayer;
                if (player != null &&
                    player.StartTimer())
                    System.Console.WriteLine("Started timer");
            }
        }

        private void StopTimer()
        {
            if (_platformService.IsMediaManagerInitialized())
            {
                var player = _platformService.GetMediaManager().AudioPlayer as IHybridPlayer;
                if (player != null &&
                    player.StopTimer())
                    System.Console.WriteLine("Stopped timer");
            }
        }

        /// <summary>
        /// Restores playback when the player reports a media id that this device did not start. An
        /// id equal to CurrentSong's Path, or equal to the last handled id, is ignored. Otherwise
        /// the id is recorded first, so an id with no match is not retried. The id is then matched
        /// against Spotify songs in the current list and played from the current Position. Because
        /// the method is async void, the caller does not wait for the restore.
        /// </summary>
        public async void MediaChanged(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                if (!string.Equals(id, CurrentSong?.Path) && !string.Equals(_lastRestoredSpotifyUri, id))
                {
                    _lastRestoredSpotifyUri = id;
                    var song = PlaybackController.Instance.CurrentPlayingSongs.Songs.FirstOrDefault(s =>
                        s.Type == SongListType.SpotifyPlaylist && s.Path == id);
                    if (song != null) await PlaybackController.Instance.PlaySong(song, Position);
                }
            }
        }
    }
}
