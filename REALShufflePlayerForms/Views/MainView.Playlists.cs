/*
 * Manages the main view's playlists and song grid: finding and selecting playlists, switching
 * between them, and refreshing one from its source. It also handles the swipe-driven scroll
 * sidebar, the refresh and edit buttons, and the shuffle tooltips. RefreshPlaylistComboBox reads
 * the .meta files in the app folder, brings Playlists in line with them and selects the entry
 * named by Settings.CurrentPlaylist. OnPlaylistChanged loads the chosen list through
 * GetSongListCached and hands it to MigrateSonglist. It then restores playback, saves the playlist
 * being left, re-selects the current song and starts UpdatePlaylist. The code treats entries 0, 1
 * and 2 of Context.Playlists as the tmp, favorites and library lists. The fields
 * _updatePlaylistCts, _lastSongListMeta, _deletePlaylist, _migratedSongs and
 * _waitForComboboxChange carry state between these calls.
 */
using Plugin.MediaManager;
using REALShufflePlayer.Forms.Dependencies;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Syncfusion.SfDataGrid.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Interfaces;
using Xamarin.Forms;
using Image = Xamarin.Forms.Image;
using RelativeLayout = Xamarin.Forms.RelativeLayout;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        /// <summary>
        /// Tooltip text is kept in each box's ClassId. With smart shuffle active, 12 played songs
        /// out of 40 read "12 / 40" after the played label. Any exception is reported and
        /// swallowed, so the tooltips may stay stale.
        /// </summary>
        private void RefreshTooltips()
        {
            try
            {
                ShuffleBox.ClassId = Settings.Shuffle
                    ? Strings.TurnOffShuffle
                    : Strings.TurnOnShuffle;

                // Smart shuffle counts as on only while plain shuffle is also on; otherwise the
                // recommendation text is shown.
                if (Settings.Shuffle && Settings.SmartShuffle)
                {
                    SmartShuffleBox.ClassId = Strings.SmartShuffleIsOnAndPreventsTheRepeatedPlaybackOfSongs + Environment.NewLine + Strings.Played +
                                              Songs.Songs.Count(s => s.Played).ToString() + " / " + Songs.Songs.Count.ToString();
                        
                }
                else
                {
                    SmartShuffleBox.ClassId = Strings.SmartShuffleIsOffAndDonTPreventsTheRepeatedPlaybackOfSongs + Environment.NewLine +
                                              Strings.RecommendationTurnOnSmartShuffle;
                }
            }
            catch (Exception e)
            {
                e.Report();
            }
        }

        /// <summary>
        /// Gathers the grid's selected rows in SelectionController order, skipping any row whose
        /// data is not a SongF. No selection gives an empty list.
        /// </summary>
        private List<SongF> GetSelectedSongs()
        {
            var songs = new List<SongF>();
            foreach (var item in SongsListView.SelectionController.SelectedRows)
            {
                if (item.RowData is SongF song)
                    songs.Add(song);
            }
            return songs;
        }

        /// <summary>
        /// Wraps the current song in a list, so callers get the same shape as from
        /// GetSelectedSongs. With no current song the list is empty.
        /// </summary>
        private List<SongF> GetListWithCurrentSong()
        {
            var songs = new List<SongF>();
            SongF song = CurrentSong;
            if (song != null)
                songs.Add(song);
            return songs;
        }

        private void SongsListView_Swiping(object sender, Syncfusion.SfDataGrid.XForms.SwipingEventArgs e)
        {
            DebugHelper.Log($"SongsListView_Swiping: Index={e.RowIndex}, Direction={e.SwipeDirection}, Offset={e.SwipeOffset}");
        }

        private void SongsListView_SwipeStarted(object sender, Syncfusion.SfDataGrid.XForms.SwipeStartedEventArgs e)
        {
            DebugHelper.Track("SongsListView_SwipeStarted");
            DebugHelper.Log($"SongsListView_SwipeStarted: Index={e.RowIndex}, Direction={e.SwipeDirection}, Offset={e.SwipeOffset}");
            // The swipe itself is cancelled; starting a swipe only opens the scroll sidebar with
            // the slider placed on the selected record.
            e.Cancel = true;
            ScrollSlider.Minimum = 0;
            // The slider is inverted relative to the list: its maximum is the top record and zero
            // the last. With 50 records, itemCount is 49 and a selected record 10 sets the slider to
            // 39.
            var itemCount = SongsListView.View.Records.Count - 1;
            var rowIndex = SongsListView.View.Records.IndexOf(SongsListView.SelectedItem);
            var valueInverted = itemCount - rowIndex;

            // If SelectedItem is not among the records, IndexOf gives -1 and valueInverted becomes
            // itemCount + 1, which fails this test. Lists of one record or none also return here,
            // so the sidebar stays closed.
            if (itemCount <= 0 || valueInverted < 0 || valueInverted > itemCount)
            {
                return;
            }

            ScrollSlider.Maximum = itemCount;
            ScrollSlider.Value = valueInverted;
            Context.RightSidebarVisible = true;
        }

        private void SongsListView_SwipeEnded(object sender, Syncfusion.SfDataGrid.XForms.SwipeEndedEventArgs e)
        {
            DebugHelper.Log($"SongsListView_SwipeEnded: Index={e.RowIndex}, Direction={e.SwipeDirection}, Offset={e.SwipeOffset}");
        }

        private void OnSidebarOutsideTapped(object sender, EventArgs e)
        {
            Context.RightSidebarVisible = false;
        }

        /// <summary>
        /// Turns the inverted slider value back into a row to scroll to. With itemCount 49, value
        /// 39 scrolls to row 10 and value 0 to row 49. The top value scrolls to row 1 instead, and
        /// only when there are more than two records.
        /// </summary>
        private void ScrollSlider_ValueChanging(object sender, Syncfusion.SfRangeSlider.XForms.ValueEventArgs e)
        {
            var itemCount = SongsListView.View.Records.Count - 1;
            var value = (int) e.Value;

            if (itemCount <= 0 || value < 0 || value > itemCount)
            {
                return;
            }

            if (value == itemCount)
            {
                if (itemCount > 1)
                {
                    SongsListView.ScrollToRowIndex(1, false, ScrollToPosition.Start);
                }
            }
            else
            {
                int valueInverted = itemCount - value;
                SongsListView.ScrollToRowIndex(valueInverted, false, ScrollToPosition.Start);
            }
        }

        private void JumpUp_OnClicked(object sender, EventArgs e)
        {
            if (SongsListView.View.Records.Count <= 1)
            {
                return;
            }

            // Moves the slider to the top; the Maximum used here is the one set in
            // SongsListView_SwipeStarted.
            ScrollSlider.Value = ScrollSlider.Maximum;
        }

        private void JumpDown_OnClicked(object sender, EventArgs e)
        {
            if (SongsListView.View.Records.Count <= 1)
            {
                return;
            }

            ScrollSlider.Value = ScrollSlider.Minimum;
        }

        /// <summary>
        /// Rebuilds the playlist list from the .meta files, then picks the selection. Playlists is
        /// changed in place by removing and adding entries, not replaced.
        /// </summary>
        internal async Task RefreshPlaylistComboBox()
        {
            var userPlaylists = new List<SongListMeta>();

            //<!-- Get User Playlists -->
            var files = await FileSystemHelper.AppFolder.GetFilesAsync();

            // Backups are restored before the folder listing is scanned for meta files.
            await RestoreBackups(files);

            foreach (var file in files)
            {
                if (file.GetExtension() == ".meta")
                {
                    var playlist = await FileSystemHelper.ReadJsonFromAppData<SongListMeta>(file.Name);
                    // Meta files that fail to read, or that lack a display name or a file name,
                    // are skipped.
                    if (playlist != null && !string.IsNullOrEmpty(playlist.DisplayName) && !string.IsNullOrEmpty(playlist.Filename))
                    {
                        playlist.DarkMode = Helper.IsDark;
                        userPlaylists.Add(playlist);
                    }
                }
            }
            userPlaylists.Sort();

            if (Playlists != null)
            {
                foreach (var presentPlaylist in Playlists.ToArray())
                {
                    // Drops user playlists whose meta file is gone. The three built-in files are
                    // never removed here.
                    if (presentPlaylist.Filename != "tmp.jrsp" && presentPlaylist.Filename !=  "favorites.jrsp" && presentPlaylist.Filename != "library.jrsp" && userPlaylists.All(p => p.Filename != presentPlaylist.Filename))
                    {
                        Playlists.Remove(presentPlaylist);
                    }
                }

                foreach (var newPlaylist in userPlaylists)
                {
                    // Matching is by Filename, so a playlist already present is not added a second
                    // time.
                    if (Playlists.All(p => p.Filename != newPlaylist.Filename))
                    {
                        Playlists.Add(newPlaylist);
                    }
                }
            }

            // Set selection
            string selectedPlaylist = Settings?.CurrentPlaylist;

            if (Context != null)
            {
                // Built-in lists are stored in settings by short key ("tmp", "favorites",
                // "library"), user lists by Filename. A missing setting or an unknown file name
                // falls back to entry 0.
                switch (selectedPlaylist)
                {
                    case null:
                    case "tmp":
                        Context.SelectedPlaylist = Context.Playlists[0];
                        break;
                    case "favorites":
                        Context.SelectedPlaylist = Context.Playlists[1];
                        break;
                    case "library":
                        Context.SelectedPlaylist = Context.Playlists[2];
                        break;
                    default:
                        SongListMeta selectedItem = Playlists?.FirstOrDefault(i => i.Filename == selectedPlaylist);
                        Context.SelectedPlaylist = selectedItem ?? Context.Playlists[0];
                        break;
                }
            }
        }

        internal void SetCurrentPlaylist(SongListF songList)
        {
            if (songList == null)
            {
                throw new ArgumentNullException(nameof(songList));
            }

            // Finds the entry by Filename first, then by GetIdWithFallback. If neither matches,
            // the current selection is left unchanged.
            SongListMeta playlist = Playlists?.FirstOrDefault(i => i.Filename == songList.GetMeta().Filename) ?? Playlists?.FirstOrDefault(i => i.GetIdWithFallback() == songList.GetMeta().GetIdWithFallback());

            if (playlist != null)
            {
                Context.SelectedPlaylist = playlist;
            }
        }

        internal void SetCurrentPlaylist(SongListMeta songListMeta)
        {
            if (songListMeta == null)
            {
                throw new ArgumentNullException(nameof(songListMeta));
            }

            // Same lookup as the SongListF overload, but it works from a meta object directly.
            SongListMeta playlist = Playlists?.FirstOrDefault(i => i.Filename == songListMeta.Filename) ?? Playlists?.FirstOrDefault(i => i.GetIdWithFallback() == songListMeta.GetIdWithFallback());

            if (playlist != null)
            {
                Context.SelectedPlaylist = playlist;
            }
        }

        /// <summary>
        /// Runs when the selected playlist changes and carries the whole switch from loading the
        /// new list to saving the old one. Without Settings, the grid, Context or a song list it
        /// does nothing.
        /// </summary>
        private async Task OnPlaylistChanged()
        {
            // Releases anything waiting on WaitForRating before the list changes.
            PlaybackController.Instance.WaitForRating?.Set();
            var settings = Settings;
            var context = Context;
            var currentSongs = Songs;

            if (settings == null || SongsListView == null || context == null || currentSongs == null)
                return;

            // Snapshot of the list being left, taken before loading the new one. It holds the
            // current song id, the position in milliseconds (0 with no song) and the three
            // playback modes. Save uses it later so the old list keeps its own state.
            var oldSongList = currentSongs;
            var oldLastToken = CurrentSong?.UniqueId;
            var oldLastPosition = 0d;
            if (CurrentSong != null)
                oldLastPosition = CurrentPlayer.Position.TotalMilliseconds;
            var oldHotNot = settings.HotNotMode;
            var oldSmartShuffle = settings.SmartShuffle;
            var oldShuffle = settings.Shuffle;

            if (context.Playlists != null)
            {
                // The selection is compared by reference against the first three entries. Each
                // branch stores the settings key, loads the list and sets whether it is the
                // temporary one.
                if (context.SelectedPlaylist == context.Playlists[0])
                {
                    settings.CurrentPlaylist = "tmp";

                    SongListF songs = await GetSongListCached("tmp.jrsp");
                    await MigrateSonglist(songs);
                    context.IsTemporaryPlaylist = true;
                }
                else if (context.SelectedPlaylist == context.Playlists[1])
                {
                    settings.CurrentPlaylist = "favorites";

                    SongListF songs = await GetSongListCached("favorites.jrsp");
                    await MigrateSonglist(songs);
                    context.IsTemporaryPlaylist = false;
                }
                else if (context.SelectedPlaylist == context.Playlists[2])
                {
                    settings.CurrentPlaylist = "library";

                    SongListF songs = await GetSongListCached("library.jrsp");
                    await MigrateSonglist(songs);
                    context.IsTemporaryPlaylist = false;
                }
                else
                {
                    try
                    {
                        var playlist = context.SelectedPlaylist;
                        settings.CurrentPlaylist = playlist.Filename;

                        SongListF songs = await GetSongListCached(playlist.Filename);
                        await MigrateSonglist(songs);
                        context.IsTemporaryPlaylist = false;
                    }
                    catch (Exception e)
                    {
                        // If a user playlist fails to load, the error is reported, the selection
                        // falls back to the temporary list and the switch stops here.
                        e.Report();
                        context.SelectedPlaylist = context.Playlists[0];
                        return;
                    }
                }
            }

            // Songs is read again because MigrateSonglist has just replaced the song list.
            currentSongs = Songs;

            if (SongsListView == null || currentSongs == null)
                return;

            currentSongs.UnknownString = Strings.Unknown;

            SongF restoredSongFromService = null;

            // A new list whose LastToken matches the song already playing means the view came back
            // while playback went on. That song is kept rather than reset.
            if (CurrentSong != null && currentSongs.LastToken == CurrentSong.UniqueId)
            {
                DebugHelper.Log("Started from service/notification with restart of activity");
                restoredSongFromService = CurrentSong;
            }

            if (await CanInterruptMusic())
            {
                // Passes true only when no song was kept from the running service.
                await PlaybackController.Instance.ResetPlayback(restoredSongFromService == null);
            }

            if (restoredSongFromService != null)
            {
                PlaybackController.Instance.CurrentSong = restoredSongFromService;
                RefreshLikeBox();
                PlaybackController.Instance.StatusChanged((await CurrentPlayer.GetStatus()));
                CurrentPlayer.ResetTimer(await CurrentPlayer.GetStatus());
            }

            // With separate playback settings, each playlist's own hot/not, shuffle and smart
            // shuffle modes replace the global ones.
            if (settings.SeperatePlaybackSettings)
            {
                settings.HotNotMode = currentSongs.HotNotMode;
                settings.Shuffle = currentSongs.Shuffle;
                settings.SmartShuffle = currentSongs.SmartShuffle;
            }

            if (restoredSongFromService == null)
            {
                await RestorePlayPosition(settings.AutostartOnLaunch);
            }

            ExportBox?.RotateTo(currentSongs.IsRemote() ? 90 : 0);

            _waitForComboboxChange?.Set();

            // The list being left is saved only when the selection really changed, and not when it
            // is the playlist marked for deletion in _deletePlaylist. Leaving favorites (index 1)
            // also re-runs InitializeFavorites.
            if (_lastSongListMeta != null && context != null && _lastSongListMeta != context.SelectedPlaylist)
            {
                if (_deletePlaylist != _lastSongListMeta.Filename)
                {
                    await PlaybackController.Instance.Save(
                        oldSongList, 
                        oldLastToken,
                        oldLastPosition,
                        oldHotNot,
                        oldSmartShuffle,
                        oldShuffle);
                }

                if (Playlists != null && Playlists.IndexOf(_lastSongListMeta) == 1)
                {
                    await InitializeFavorites();
                }
            }

            // Clears the delete marker and remembers this selection, so the next switch knows
            // which list it leaves.
            _deletePlaylist = null;
            _lastSongListMeta = context.SelectedPlaylist;

            await RefreshSelection();

            if (SongsListView != null && SongsListView.SelectedItem == null && CurrentSong != null)
            {
                // If the grid has not selected the current song yet, this retries on the UI thread
                // every 500 ms, at most 20 times (about 10 seconds). It stops early once a
                // selection appears or the song or grid is gone.
                await Task.Run(async () =>
                {
                    for (int tries = 20; SongsListView != null && SongsListView.SelectedItem == null && CurrentSong != null && tries > 0; tries--)
                    {
                        await Task.Delay(500);
                        // ReSharper disable once AsyncVoidLambda
                        await Helper.RunUiAndWait(
                            async () => { await RefreshSelection(); });
                    }
                });
            }

            RefreshFilter();
            RefreshFilterViews();
            RefreshLayout();

            await UpdatePlaylist();
        }

        /// <summary>
        /// Returns the list already in memory when it is the requested file, so unsaved in-memory
        /// state is not replaced by a re-read. For example, SaveFilename "abc" matches "abc.jrsp".
        /// Built-in files are matched on Name instead.
        /// </summary>
        private async Task<SongListF> GetSongListCached(string fileName)
        {
            if (Songs != null && (Songs.SaveFilename + ".jrsp" == fileName ||
                                  fileName == "tmp.jrsp" && Songs.Name == "tmp.jrsp" ||
                                  fileName == "favorites.jrsp" && Songs.Name == "favorites.jrsp" ||
                                  fileName == "library.jrsp" && Songs.Name == "library.jrsp"))
            {
                return Songs;
            }
            return await FileSystemHelper.ReadJsonFromAppData<SongListF>(fileName);
        }

        internal async Task UpdatePlaylist()
        {
            // Cancelling the previous token stops any earlier spinner. Each run then gets a fresh
            // token for the sync and the animation.
            _updatePlaylistCts?.Cancel();
            _updatePlaylistCts = new CancellationTokenSource();

            IsUpdating = true;

            if (RefreshBox.IsVisible)
            {
                RotateElement(RefreshBox, _updatePlaylistCts.Token);
            }

            if (SongsListView?.View != null)
            {
                // With data saving on, the sync's third argument is false while on mobile data;
                // otherwise it is always true.
                if (Settings.SaveDataFetchNew)
                {
                    bool isUsingMobileData = Helper.IsUsingMobileData();
                    await Dependencies.SyncHelper.UpdatePlaylist(Songs, Settings.FetchLimit, !isUsingMobileData, SongsListView, _updatePlaylistCts.Token);
                }
                else
                {
                    await Dependencies.SyncHelper.UpdatePlaylist(Songs, Settings.FetchLimit, true, SongsListView, _updatePlaylistCts.Token);
                }
            }
            IsUpdating = false;
            // Cancelling at the end stops the RotateElement loop once the sync has finished.
            _updatePlaylistCts?.Cancel();
        }

        /// <summary>
        /// Spins the element once per 1500 ms and snaps it back to 0, until the token is cancelled
        /// or the element is hidden. A token cancelled before the loop starts raises
        /// TaskCanceledException, which resets the rotation. This method is async void, so callers
        /// do not wait for it.
        /// </summary>
        private async void RotateElement(VisualElement element, CancellationToken token)
        {
            try
            {
                await Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested && element.IsVisible)
                    {
                        await element.RotateTo(360, 1500);
                        await element.RotateTo(0, 0);
                    }
                }, token);
            }
            catch (TaskCanceledException)
            {
                await element.RotateTo(0, 0);
            }
        }

        /// <summary>
        /// Installs a freshly loaded list in the player and the grid. A null list leaves everything
        /// unchanged.
        /// </summary>
        private async Task MigrateSonglist(SongListF songs)
        {
            if (songs == null)
                return;

            // A sync still running for the previous list is cancelled first.
            _updatePlaylistCts?.Cancel();

            // Grouping follows the smart shuffle state of the new list when playback settings are
            // per playlist, else the global state.
            RefreshGroups(Settings.SeperatePlaybackSettings ? songs.Shuffle && songs.SmartShuffle : Settings.Shuffle && Settings.SmartShuffle);

            // When playback must not be interrupted, the old list is kept as the playing list,
            // while Songs below switches to the new one.
            if (!await CanInterruptMusic())
            {
                PlaybackController.Instance.CurrentPlayingSongs = Songs;
            }

            PlaybackController.Instance.Songs = songs;

            if (SongsListView != null)
            {
                if (SongsListView?.View == null)
                {
                    // The grid view may not exist yet; polling checks every 100 ms, up to 100
                    // times, about 10 seconds. StartNew with an async lambda returns the inner task,
                    // so it is unwrapped and the poll is awaited to its end.
                    int waitedTime = 0;
                    await Task.Factory.StartNew(async () =>
                    {
                        for (int i = 0; i < 100; i++)
                        {
                            DebugHelper.Log($"Waited {waitedTime}ms for initializing of SongListView.View!");
                            await Task.Delay(100);
                            waitedTime += 100;
                            if (SongsListView?.View != null)
                            {
                                break;
                            }
                        }
                    }, TaskCreationOptions.LongRunning).Unwrap();
                    if (waitedTime > 0)
                    {
                        DebugHelper.Track("WaitedForDataGridView", new Dictionary<string, string>
                       {
                           { "ms", waitedTime.ToString() }
                       });
                    }
                }

                // The grid view is set up before the new songs are bound to it.
                InitializeDataGridView();

                SongsListView.ItemsSource = songs.Songs;
            }

            // Signals that migration is done, even when there is no grid to fill.
            _migratedSongs.Set();

            if (Songs.SortingMode != SortingMode.None)
            {
                await Sort(Songs.SortingMode, false);
            }
        }

        private void RefreshBox_OnClicked(object sender, EventArgs e)
        {
            OnRefreshBoxClicked();
        }

        /// <summary>
        /// IsUpdating prevents the button from starting a second sync while one is running. This
        /// method is async void, so the click handler does not wait for it.
        /// </summary>
        private async void OnRefreshBoxClicked()
        {
            DebugHelper.Track("OnRefreshBoxClicked");
            if (!IsUpdating)
            {
                await UpdatePlaylist();
            }
        }

        private void EditBox_OnClicked(object sender, EventArgs e)
        {
            OnEditBoxClicked();
        }

        private void OnEditBoxClicked()
        {
            DebugHelper.Track("OnEditBoxClicked");
            // Toggles editing mode on the shared context.
            Context.IsEditing = !Context.IsEditing;
        }

    }
};
