using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Forms.Views;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// The playback engine. It holds the shown list, the playing list and the settings, picks the
    /// next song (queue, shuffle, smart shuffle), waits for hot-or-not ratings, saves, and calls
    /// the MainView given to Init back. The player reports to it as its callback, and the media
    /// manager's notification and lock-screen controls call it as their playback controller.
    /// </summary>
    public sealed class PlaybackController : INotifyPropertyChanged, IPlaybackCallback, IPlaybackController
    {
        private readonly SemaphoreSlim _saveLock = new SemaphoreSlim(1, 1);
        private MainView _view;
        private SettingsF _settings;
        // Empty until the first playlist is loaded; MainView only switches lists from a loaded one.
        private SongListF _songs = new SongListF();
        private SongListF _currentPlayingSongs;
        private SongF _currentSong;
        private bool _replay;
        private int _failures;

        private PlaybackController()
        {
        }

        public static PlaybackController Instance { get; } = new PlaybackController();

        public event PropertyChangedEventHandler PropertyChanged;

        public IPlaybackDevice CurrentPlayer { get; private set; }

        public SettingsF Settings
        {
            get => _settings;
            set => Set(ref _settings, value);
        }

        /// <summary>
        /// The list shown in the grid.
        /// </summary>
        public SongListF Songs
        {
            get => _songs;
            set => Set(ref _songs, value);
        }

        /// <summary>
        /// The list next and previous move through. It follows Songs until a list is set here to
        /// keep playing while another one is shown; playing a song of Songs or ResetPlayback makes
        /// it follow Songs again.
        /// </summary>
        public SongListF CurrentPlayingSongs
        {
            get => _currentPlayingSongs ?? _songs;
            set => _currentPlayingSongs = value;
        }

        public SongF CurrentSong
        {
            get => _currentSong;
            set => Set(ref _currentSong, value);
        }

        /// <summary>
        /// Set only while hot-or-not waits for the rating of the song that ended. Set() releases
        /// the wait; RatingResult then holds the rating to apply (RegularOrBetter keeps the song's
        /// rating).
        /// </summary>
        public AutoResetEvent WaitForRating { get; private set; }

        public LikeFilter RatingResult { get; set; }

        /// <summary>
        /// Keeps the view to call back and creates the local player the first time.
        /// </summary>
        public void Init(MainView view)
        {
            _view = view;
            if (CurrentPlayer == null)
                CurrentPlayer = new LocalPlaybackDevice(this);
        }

        public void DeInit()
        {
            _view = null;
        }

        /// <summary>
        /// With SeperatePlaybackSettings the shown list carries the flag, else the settings do.
        /// </summary>
        public bool IsHotNotModeEnabled()
        {
            return Settings != null && (Settings.SeperatePlaybackSettings ? Songs?.HotNotMode == true : Settings.HotNotMode);
        }

        /// <summary>
        /// The songs of the shown list (or of the playing list when shownList is false) that pass
        /// its filter, as the grid filters them, in the grid's order when sorted, only the
        /// unplayed ones when unplayedOnly.
        /// </summary>
        public Task<List<SongF>> GetDisplayedSongs(bool sorted = false, bool shownList = true, bool unplayedOnly = false)
        {
            var list = shownList ? Songs : CurrentPlayingSongs;
            var songs = list?.Songs.ToList() ?? new List<SongF>();
            var filter = list?.Filter;
            return Task.Run(() =>
            {
                var shown = songs.Where(s => (!unplayedOnly || !s.Played) && (filter == null || filter.Matches(s)));
                return (sorted ? shown.OrderBy(s => (object) s, new SongComparer(list?.SortingMode ?? SortingMode.None, list)) : shown).ToList();
            });
        }

        /// <summary>
        /// Plays the song of the shown list with this UniqueId; false when there is none or it
        /// cannot be played.
        /// </summary>
        public Task<bool> PlaySong(string uniqueId, TimeSpan position, bool markPlayed, bool retried, bool autoPlay)
        {
            var song = string.IsNullOrEmpty(uniqueId) ? null : Songs?.Songs.FirstOrDefault(s => s.UniqueId == uniqueId);
            return PlaySong(song, position, markPlayed, retried, autoPlay);
        }

        /// <summary>
        /// Plays the song when it can be reached; a missing local file is first offered to the
        /// user to locate (then tried once more). The song becomes CurrentSong and its list's
        /// LastToken; markPlayed marks it played with the list's next Order for smart shuffle.
        /// Returns false when the song was not played.
        /// </summary>
        public async Task<bool> PlaySong(SongF song, TimeSpan position = default, bool markPlayed = true, bool retried = false, bool autoPlay = true, bool smooth = false)
        {
            try
            {
                if (song == null)
                    return false;
                ReleaseRating();
                var access = await song.IsSongPresent();
                if (access == SongAccess.NotPresent && !retried && _view != null && await _view.ResolveFileAccessError(song))
                    return await PlaySong(song, position, markPlayed, true, autoPlay, smooth);
                if (access != SongAccess.Present || !await CurrentPlayer.Play(autoPlay, song, position, smooth))
                {
                    Helper.ShowToast(string.Format(Strings.Couldn_t_play___0____check_if_the_item_is_valid_and_check_your_internet_connection__, song) + Strings.Playback_error);
                    return false;
                }

                var list = Songs != null && Songs.Songs.Contains(song) ? Songs : CurrentPlayingSongs;
                if (list == Songs)
                    _currentPlayingSongs = null;
                if (list != null)
                {
                    list.LastToken = song.UniqueId;
                    if (markPlayed)
                    {
                        song.Order = ++list.Order;
                        song.Played = true;
                    }
                }

                CurrentSong = song;
                OnView(async v =>
                {
                    v.RefreshLikeBox();
                    await v.RefreshFavoriteBox();
                    await v.RefreshSelection();
                    await v.SetAlbumImage(song);
                });
                return true;
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
                return false;
            }
        }

        /// <summary>
        /// While a rating is awaited this is Like.
        /// </summary>
        public Task PlayNext()
        {
            return WaitForRating != null ? Rate(LikeFilter.Like) : PlayNext(false, true);
        }

        /// <summary>
        /// Plays the next song (queued songs first), smoothly when asked. In hot-or-not mode it
        /// first waits for the rating of the current song unless skipRating.
        /// </summary>
        public async Task PlayNext(bool smooth, bool skipRating)
        {
            try
            {
                if (!skipRating && CurrentSong != null && IsHotNotModeEnabled())
                    await WaitForRatingThenGoOn(CurrentSong);
                else
                    await PlayFrom(CurrentSong, true, smooth);
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
            }
        }

        /// <summary>
        /// While a rating is awaited this is Dislike.
        /// </summary>
        public async Task PlayPrevious()
        {
            try
            {
                if (WaitForRating != null)
                    await Rate(LikeFilter.Dislike);
                else
                    await PlayFrom(CurrentSong, false, false);
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
            }
        }

        /// <summary>
        /// While a rating is awaited this replays the song.
        /// </summary>
        public async Task PlayPause()
        {
            if (WaitForRating != null)
            {
                _replay = true;
                await Rate(LikeFilter.RegularOrBetter);
                return;
            }

            var status = await CurrentPlayer.GetStatus();
            if (status == MediaPlayerStatus.Playing || status == MediaPlayerStatus.Buffering || status == MediaPlayerStatus.Loading)
                await CurrentPlayer.Pause();
            else
                await Play();
        }

        /// <summary>
        /// Resumes a paused song, plays the current song again otherwise, or the next one when
        /// there is none.
        /// </summary>
        private async Task Play()
        {
            if (CurrentSong == null)
                await PlayNext(false, true);
            else if (await CurrentPlayer.GetStatus() == MediaPlayerStatus.Paused)
                await CurrentPlayer.Play();
            else
                await PlaySong(CurrentSong, TimeSpan.Zero, false);
        }

        public void ToggleShuffle()
        {
            if (Settings != null)
                Settings.Shuffle = !Settings.Shuffle;
        }

        /// <summary>
        /// Takes the songs out of the shown and the playing list. When the current song goes,
        /// playback moves on to the song after it (a random one with shuffle), or stops when
        /// nothing was playing or nothing is left.
        /// </summary>
        public async Task RemoveSongs(IList<SongF> songs)
        {
            try
            {
                if (Songs == null)
                    return;
                var list = CurrentPlayingSongs;
                var current = CurrentSong;
                var removesCurrent = current != null && songs.Any(s => s.UniqueId == current.UniqueId);
                var following = removesCurrent && !IsShuffle(list)
                    ? (await GetDisplayedSongs(true, list == Songs)).SkipWhile(s => s != current).FirstOrDefault(s => !songs.Contains(s))
                    : null;
                var status = await CurrentPlayer.GetStatus();

                foreach (var song in songs.ToList())
                {
                    await Songs.RemoveSong(song);
                    if (list != Songs)
                        await list.RemoveSong(song);
                }

                OnView(v =>
                {
                    v.RefreshLayout();
                    return v.RefreshSelection();
                });

                if (!removesCurrent)
                    return;
                if (status != MediaPlayerStatus.Playing || list.Songs.Count == 0)
                    await ResetPlayback(true);
                else if (following != null)
                    await PlaySong(following);
                else
                    await PlayNext(false, true);
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
            }
        }

        public Task RemoveSong(SongF song)
        {
            return RemoveSongs(new[] {song});
        }

        /// <summary>
        /// Ends any rating wait and makes the shown list the playing one; with resetCurrentSong it
        /// also stops the player, clears the current song and resets the playback views.
        /// </summary>
        public async Task ResetPlayback(bool resetCurrentSong)
        {
            ReleaseRating();
            _currentPlayingSongs = null;
            if (!resetCurrentSong)
                return;

            await CurrentPlayer.Stop();
            CurrentSong = null;
            OnView(async v =>
            {
                await v.ResetPlaybackViews();
                v.ClearSelection();
                await v.UpdateTransportControls(MediaPlayerStatus.Stopped);
            });
        }

        /// <summary>
        /// Writes the list with its last token and position (ms), with SeperatePlaybackSettings
        /// also its hot-or-not, smart shuffle and shuffle flags, and then the settings. Without a
        /// list the shown list is written with the current song, position and flags.
        /// </summary>
        public async Task Save(SongListF songList = null, string lastToken = null, double lastPosition = 0, bool hotNot = false, bool smartShuffle = false, bool shuffle = false)
        {
            await _saveLock.WaitAsync();
            try
            {
                var settings = Settings;
                if (songList == null && (songList = Songs) != null)
                {
                    var playing = CurrentSong != null && songList == CurrentPlayingSongs;
                    lastToken = playing ? CurrentSong.UniqueId : songList.LastToken;
                    lastPosition = playing ? CurrentPlayer.Position.TotalMilliseconds : songList.LastPosition;
                    hotNot = settings?.HotNotMode ?? songList.HotNotMode;
                    smartShuffle = settings?.SmartShuffle ?? songList.SmartShuffle;
                    shuffle = settings?.Shuffle ?? songList.Shuffle;
                }

                if (songList != null)
                {
                    songList.LastToken = lastToken;
                    songList.LastPosition = lastPosition;
                    if (settings?.SeperatePlaybackSettings == true)
                    {
                        songList.HotNotMode = hotNot;
                        songList.SmartShuffle = smartShuffle;
                        songList.Shuffle = shuffle;
                    }

                    await FileSystemHelper.WritePlaylistToAppData(songList);
                }

                if (settings != null)
                    await FileSystemHelper.WriteToAppData("config.json", await SerializationService.SerializeAsync(settings));
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
            }
            finally
            {
                _saveLock.Release();
            }
        }

        public void PlayingChanged(TimeSpan position, TimeSpan duration)
        {
            _view?.PlayingChanged(position, duration);
        }

        public void StatusChanged(MediaPlayerStatus status)
        {
            if (status == MediaPlayerStatus.Playing)
                _failures = 0;
            OnView(v => v.UpdateTransportControls(status));
        }

        /// <summary>
        /// An end reported for another file than the current song's (one already skipped) is
        /// ignored.
        /// </summary>
        public async void MediaFinished(IMediaFile file, bool playNextSmooth)
        {
            if (file?.Id == null || file.Id == CurrentSong?.UniqueId)
                await PlayNext(playNextSmooth, false);
        }

        /// <summary>
        /// The local player follows a track the player moved on to by itself (Spotify).
        /// </summary>
        public void MediaChanged(string id)
        {
            (CurrentPlayer as IPlaybackCallback)?.MediaChanged(id);
        }

        /// <summary>
        /// Reports the failure and moves on, at most once per song of the list in a row, so a
        /// list that cannot play at all does not loop.
        /// </summary>
        public async void MediaFailed(string description, Exception exception)
        {
            DebugHelper.Log($"Media failed: {description} {exception}");
            Helper.ShowToast(string.Format(Strings.Couldn_t_play___0____check_if_the_item_is_valid_and_check_your_internet_connection__, CurrentSong) + description);
            if (++_failures < (CurrentPlayingSongs?.Songs.Count ?? 0))
                await PlayNext(false, true);
        }

        /// <summary>
        /// Starts at the song after (or before) from and tries each song of the list at most once
        /// until one plays.
        /// </summary>
        private async Task PlayFrom(SongF from, bool forward, bool smooth)
        {
            var list = CurrentPlayingSongs;
            for (var i = 0; i < (list?.Songs.Count ?? 0); i++)
            {
                var song = await GetNextSong(list, from, forward);
                if (song == null || await PlaySong(song, TimeSpan.Zero, forward, false, true, smooth))
                    return;
                from = song;
            }
        }

        /// <summary>
        /// Forward takes a queued song first. Without shuffle: the displayed song after or before
        /// from, wrapping around. With shuffle: a random displayed song other than from (with
        /// smart shuffle an unplayed one; when all are played the marks reset); backward goes to
        /// the song played before from, by Order.
        /// </summary>
        private async Task<SongF> GetNextSong(SongListF list, SongF from, bool forward)
        {
            if (forward && list.QueuedSongs.Count > 0)
            {
                var queued = list.QueuedSongs[0];
                list.QueuedSongs.RemoveAt(0);
                return queued;
            }

            var shown = list == Songs;
            if (!IsShuffle(list))
            {
                var songs = await GetDisplayedSongs(true, shown);
                var index = songs.IndexOf(from);
                return songs.Count == 0 ? null : songs[forward ? (index + 1) % songs.Count : (index <= 0 ? songs.Count : index) - 1];
            }

            if (!forward)
            {
                return (await GetDisplayedSongs(false, shown))
                    .Where(s => s.Played && s.Order < (from?.Order ?? long.MaxValue))
                    .OrderByDescending(s => s.Order)
                    .FirstOrDefault();
            }

            var smart = IsSmartShuffle(list);
            var candidates = await GetDisplayedSongs(false, shown, smart);
            if (smart && candidates.All(s => s == from))
            {
                list.ResetPlayedSongs();
                OnView(v =>
                {
                    v.RefreshLayout();
                    return Task.CompletedTask;
                });
                candidates = await GetDisplayedSongs(false, shown);
            }

            if (candidates.Count > 1)
                candidates.Remove(from);
            return candidates.Count == 0 ? null : candidates[await GetRandomNumber(candidates.Count - 1)];
        }

        /// <summary>
        /// 0..max inclusive: true random numbers with TrueShuffle, unless SaveDataTrueShuffle and
        /// the phone is on mobile data; the secure generator otherwise.
        /// </summary>
        private async Task<int> GetRandomNumber(int max)
        {
            var settings = Settings;
            return settings != null && settings.TrueShuffle && !(settings.SaveDataTrueShuffle && Helper.IsUsingMobileData())
                ? await RandomService.Instance.GetTrueRandomNumber(max)
                : RandomService.Instance.GetSecureRandomNumber(max);
        }

        /// <summary>
        /// Another list than the shown one carries its own flags with SeperatePlaybackSettings; the
        /// settings hold the shown list's flags.
        /// </summary>
        private bool IsShuffle(SongListF list)
        {
            return Settings?.SeperatePlaybackSettings == true && list != null && list != Songs ? list.Shuffle : Settings?.Shuffle == true;
        }

        private bool IsSmartShuffle(SongListF list)
        {
            return Settings?.SeperatePlaybackSettings == true && list != null && list != Songs ? list.SmartShuffle : Settings?.SmartShuffle == true;
        }

        /// <summary>
        /// Waits for the rating of the song that ended, or HotNotTimeout seconds (0 waits
        /// forever), applies it, then replays the song or plays the next one. A wait released by
        /// playback taking another turn (ReleaseRating) ends without doing anything.
        /// </summary>
        private async Task WaitForRatingThenGoOn(SongF song)
        {
            var wait = new AutoResetEvent(false);
            _replay = false;
            RatingResult = LikeFilter.RegularOrBetter;
            WaitForRating = wait;
            OnView(v => v.UpdateTransportControls());
            var timeout = Settings?.HotNotTimeout ?? 0;
            await Task.Run(() => wait.WaitOne(timeout > 0 ? timeout * 1000 : Timeout.Infinite));
            if (WaitForRating != wait)
                return;

            WaitForRating = null;
            if (RatingResult != LikeFilter.RegularOrBetter)
                song.Rating = RatingResult;
            OnView(v =>
            {
                v.RefreshLikeBox();
                return v.UpdateTransportControls();
            });
            if (_replay)
                await PlaySong(song, TimeSpan.Zero, false);
            else
                await PlayNext(false, true);
        }

        private Task Rate(LikeFilter rating)
        {
            RatingResult = rating;
            WaitForRating?.Set();
            return Task.CompletedTask;
        }

        private void ReleaseRating()
        {
            var wait = WaitForRating;
            WaitForRating = null;
            wait?.Set();
        }

        /// <summary>
        /// Runs the action on the view, if one is kept, on the UI thread.
        /// </summary>
        private void OnView(Func<MainView, Task> action)
        {
            var view = _view;
            if (view == null)
                return;
            Helper.RunUi(async () =>
            {
                try
                {
                    await action(view);
                }
                catch (Exception e)
                {
                    DebugHelper.Report(e);
                }
            });
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            Helper.RunUi(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
        }
    }
}
