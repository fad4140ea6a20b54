/*
 * Handles the main view's sorting, rating, favorite and move actions for songs. The like and
 * dislike buttons toggle the current song's rating and re-place it in the playing list when a like
 * filter is active. They then either release a pending rating wait on the playback controller or
 * skip ahead in HotNot mode. The favorite button adds, removes or asks, depending on whether the
 * chosen non-Spotify songs are all, none or partly favorites, and writes Favorites back to app
 * data after each change. The move button builds action sheets that either move files on disk into
 * a folder-backed playlist or add songs to another playlist, new or existing, local or Spotify,
 * and then persist that playlist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PCLExt.FileStorage;
using PCLExt.FileStorage.Folders;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Models.Api;
using REALShufflePlayer.Forms.ViewModels;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Grid = Xamarin.Forms.Grid;
using Switch = Xamarin.Forms.Switch;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        /// <summary>
        /// Sets the sorting mode on Songs and mirrors it into the data grid as a single sort
        /// column. Passing the mode that is already active with invert set to true flips
        /// InvertSorting. Choosing a different mode keeps whatever InvertSorting was before. The
        /// grid direction is always Ascending, so the invert flag is not passed to the grid here.
        /// </summary>
        private async Task Sort(SortingMode mode, bool invert = false)
        {
            if (Songs != null)
            {
                // Toggling only on a repeated mode means a first click on a new column never
                // inverts.
                if (mode == Songs.SortingMode && invert)
                    Songs.InvertSorting = !Songs.InvertSorting;
                Songs.SortingMode = mode;

                if (SongsListView != null)
                {
                    // Clearing first keeps exactly one sort column active instead of stacking
                    // descriptions.
                    SongsListView.SortColumnDescriptions.Clear();

                    // PlayCount uses the column MappedPlayed rather than the "Mapped" + mode name
                    // pattern used by every other mode, where a mode X maps to MappedX.
                    if (mode == SortingMode.PlayCount)
                        SongsListView.SortColumnDescriptions.Add(new SortColumnDescription
                        { ColumnName = nameof(SongF.MappedPlayed), SortDirection = Syncfusion.Data.ListSortDirection.Ascending });
                    else
                        SongsListView.SortColumnDescriptions.Add(new SortColumnDescription
                        { ColumnName = "Mapped" + Songs.SortingMode.ToString(), SortDirection = Syncfusion.Data.ListSortDirection.Ascending });
                }

                // The selection is refreshed after the sort is applied, and the arrow is redrawn
                // last so it shows the final mode and inversion.
                await RefreshSelection();
                RefreshSortingArrow();
            }
        }

        /// <summary>
        /// Toggles the current song between Dislike and Undefined: a disliked song becomes
        /// Undefined, and a liked or unrated song becomes Dislike. Nothing happens when no song is
        /// current.
        /// </summary>
        private async void DislikeBox_OnClicked(object sender, EventArgs e)
        {
            DebugHelper.Track("DislikeBox_OnClicked", null);
            if (CurrentSong != null)
            {
                var newRating = CurrentSong.Rating == LikeFilter.Dislike ? LikeFilter.Undefined : LikeFilter.Dislike;

                CurrentSong.Rating = newRating;

                // The playing list is only rebuilt when its like filter is something other than
                // All. Removing and re-adding the song lets the list place it under its new
                // rating.
                if (PlaybackController.Instance.CurrentPlayingSongs.Filter.LikeFilter != LikeFilter.All)
                {
                    await PlaybackController.Instance.CurrentPlayingSongs.RemoveSong(CurrentSong);
                    await PlaybackController.Instance.CurrentPlayingSongs.AddSong(CurrentSong, false);
                    await RefreshSelection();
                }
                RefreshLikeBox();

                // A pending WaitForRating takes priority: the new rating is handed over as
                // RatingResult and the wait is signalled. Only when nothing is waiting does HotNot
                // mode advance playback.
                if (PlaybackController.Instance.WaitForRating != null)
                {
                    PlaybackController.Instance.RatingResult = newRating;
                    PlaybackController.Instance.WaitForRating?.Set();
                }else if (PlaybackController.Instance.IsHotNotModeEnabled())
                {
                    await PlaybackController.Instance.PlayNext(false, true);
                }
            }
        }

        /// <summary>
        /// Mirrors the dislike handler with Like: a liked song becomes Undefined, and a disliked or
        /// unrated song becomes Like. The list rebuild, rating hand-over and HotNot skip follow the
        /// same order.
        /// </summary>
        private async void LikeBox_OnClicked(object sender, EventArgs e)
        {
            DebugHelper.Track("LikeBox_OnClicked", null);
            if (CurrentSong != null)
            {
                var newRating = CurrentSong.Rating == LikeFilter.Like ? LikeFilter.Undefined : LikeFilter.Like;

                CurrentSong.Rating = newRating;

                if (PlaybackController.Instance.CurrentPlayingSongs.Filter.LikeFilter != LikeFilter.All)
                {
                    await PlaybackController.Instance.CurrentPlayingSongs.RemoveSong(CurrentSong);
                    await PlaybackController.Instance.CurrentPlayingSongs.AddSong(CurrentSong, false);
                    await RefreshSelection();
                }
                RefreshLikeBox();
                
                if (PlaybackController.Instance.WaitForRating != null)
                {
                    PlaybackController.Instance.RatingResult = newRating;
                    PlaybackController.Instance.WaitForRating?.Set();
                }
                else if (PlaybackController.Instance.IsHotNotModeEnabled())
                {
                    await PlaybackController.Instance.PlayNext(false, true);
                }
            }
        }

        /// <summary>
        /// Outside desktop mode this opens the current song's right-tap handling instead. In
        /// desktop mode it acts on the edited selection, or on the list built around the current
        /// song. Spotify songs are filtered out before any favorite check.
        /// </summary>
        private async void FavoriteBox_OnClicked(object sender, EventArgs e)
        {
            DebugHelper.Track("FavoriteBox_OnClicked", null);
            if (!Context.DesktopMode)
            {
                await ItemRightTapped(CurrentSong, true);
                return;
            }
            var songs = Context.IsEditing ? GetSelectedSongs() : GetListWithCurrentSong();
            var selectedSongsWithoutSpotify = songs.Where(s => s.Type != SongListType.Spotify).ToList();
            // Skips the whole action when the filtered list is empty or its first entry is null.
            if (selectedSongsWithoutSpotify.Any() && selectedSongsWithoutSpotify[0] != null)
            {
                // Each song is checked with an awaited ContainsAsync one at a time, and the loop
                // stops at the first song that is not a favorite.
                bool allFavorite = true;
                foreach (var song in selectedSongsWithoutSpotify)
                {
                    if (await Favorites.ContainsAsync(song) == false)
                    {
                        allFavorite = false;
                        break;
                    }
                }

                // If every song is already a favorite, the click removes them all without asking.
                if (allFavorite)
                {
                    await RemoveFromFavorites(selectedSongsWithoutSpotify);
                    return;
                }

                // Only reached when at least one song is not a favorite; this second pass stops at
                // the first song that is a favorite.
                bool noneFavorite = true;
                foreach (var song in selectedSongsWithoutSpotify)
                {
                    if (await Favorites.ContainsAsync(song))
                    {
                        noneFavorite = false;
                        break;
                    }
                }

                if (noneFavorite)
                {
                    await AddToFavorites(selectedSongsWithoutSpotify);
                    return;
                }

                // Mixed case, for example three songs of which one is a favorite: both loops break
                // early, and the sheet offers removing all three or adding all three.
                var flyout = new ActionSheetConfig();
                flyout.SetCancel(Strings.Cancel);

                foreach (var flyoutItem in await GetFavoriteMenuItems(selectedSongsWithoutSpotify))
                    flyout.Add(flyoutItem);
                UserDialogs.Instance.ActionSheet(flyout);
            }
        }

        /// <summary>
        /// Builds the remove item first and the add item second, each label singular for one song
        /// or formatted with the count otherwise. Both click handlers capture the same songs list.
        /// Nothing is awaited, so the list is returned as an already completed task.
        /// </summary>
        private Task<List<MenuFlyoutItem>> GetFavoriteMenuItems(IList<SongF> songs, bool showAdd = true, bool showRemove = true)
        {
            var menuFlyoutItems = new List<MenuFlyoutItem>();
            bool isSingleSong = songs.Count == 1;

            {
                if (showRemove)
                {
                    var removeMenuItems = new MenuFlyoutItem
                    {
                        Text = isSingleSong ? Strings.RemoveFromFavorites : string.Format(Strings.RemoveSongs0FromFavorites, songs.Count),
                        Click = async () =>
                        {
                            await RemoveFromFavorites(songs);
                        },
                        Icon = Helper.IsDark ? "heartoff.png" : "heartblackoff.png",
                    };

                    menuFlyoutItems.Add(removeMenuItems);
                }
                if (showAdd)
                {
                    var addCurrentMenuItems = new MenuFlyoutItem
                    {
                        Text = isSingleSong ? Strings.AddToFavorites : string.Format(Strings.AddSongs0ToFavorites, songs.Count),
                        Click = async () =>
                        {
                            await AddToFavorites(songs);
                        },
                        Icon = Helper.IsDark ? "heartoff.png" : "heartblackoff.png",
                    };

                    menuFlyoutItems.Add(addCurrentMenuItems);
                }
                
            }
            return Task.FromResult(menuFlyoutItems);
        }

        /// <summary>
        /// When the selected playlist is the entry at index 1 of Playlists, the songs are also
        /// removed from the playback controller before they leave Favorites. Favorites is written
        /// to app data once after the loop, and then the favorite box is refreshed.
        /// </summary>
        private async Task RemoveFromFavorites(IList<SongF> songs)
        {
            if (Context.SelectedPlaylist == Playlists[1])
                await PlaybackController.Instance.RemoveSongs(songs);

            foreach (var song in songs)
                await Favorites.RemoveSong(song);
            await FileSystemHelper.WritePlaylistToAppData(Favorites);
            await RefreshFavoriteBox();
        }

        /// <summary>
        /// Adds each song to Favorites with false as the second argument, then writes the list once
        /// and refreshes the favorite box.
        /// </summary>
        private async Task AddToFavorites(IList<SongF> songs)
        {
            foreach (var song in songs)
                await Favorites.AddSong(song, false);
            await FileSystemHelper.WritePlaylistToAppData(Favorites);
            await RefreshFavoriteBox();
        }

        /// <summary>
        /// Moves the songs' files on disk into the folder behind a folder playlist and drops each
        /// moved song from playback. The target list is loaded from app data by filename, and its
        /// FolderToken is used as the folder path. A failure on one song is reported and collected,
        /// and the loop continues with the next song.
        /// </summary>
        private async Task MoveSongsToFolder(IList<SongF> songs, SongListMeta playlist)
        {
            bool playNext = false;
            var exceptions = new List<ExportException>();
            var list = await FileSystemHelper.ReadJsonFromAppData<SongListF>(playlist.Filename);
            // A target that cannot be read, or that has no FolderToken, moves nothing and shows no
            // error.
            if (list != null && !string.IsNullOrEmpty(list.FolderToken))
            {
                var targetFolder = new FolderFromPath(list.FolderToken);
                foreach (var song in songs)
                {
                    try
                    {
                        // playNext is set before the move is tried, so it stays true even if
                        // moving the current song then fails.
                        if (CurrentSong != null && song.UniqueId == CurrentSong.UniqueId)
                            playNext = true;

                        var file = await song.GetFile();
                        // A song whose GetFile returns null is skipped with no error and stays in
                        // playback.
                        if (file != null)
                        {
                            // The file keeps its own name inside the target folder.
                            await FileSystemHelper.MoveFile(file, Path.Combine(targetFolder.Path, file.Name));
                            await PlaybackController.Instance.RemoveSong(song);
                        }
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e);
                        exceptions.Add(new ExportException(e, song, e.Message));
                    }
                }
            }
            
            // The alert lists each failure on its own numbered line under the header, for example
            // (1) "song" ➤ reason, then (2) for the next.
            if (exceptions.Any())
            {
                var exceptionString = new StringBuilder();
                exceptionString.Append(Strings.FilesMoveErrorMessage);
                exceptionString.AppendLine();
                for (int i = 0; i < exceptions.Count; i++)
                {
                    var item = exceptions[i];
                    exceptionString.AppendLine($@"({i + 1}) ""{item.FailedSong}"" ➤ {item.Reason}");
                }
                await UserDialogs.Instance.AlertAsync(exceptionString.ToString(), Strings.FilesMoveErrorTitle);
            }

            // Skipping to the next song waits until the error alert, if any, has been dismissed.
            if (playNext)
                await PlaybackController.Instance.PlayNext(false, true);
        }


        /// <summary>
        /// Offers folder targets only when every song comes from a MusicPlaylist or a Folder
        /// source, and returns an empty list for no songs.
        /// </summary>
        private Task<List<MenuFlyoutItem>> GetMoveFileMenuItems(IList<SongF> songs)
        {
            var menuFlyoutItems = new List<MenuFlyoutItem>();
            bool isSingleSong = songs.Count == 1;

            if (songs.Any() && songs.All(s => s.Type == SongListType.MusicPlaylist || s.Type == SongListType.Folder))
            {
                // Starting at index 3 leaves the first three entries of Playlists out of the
                // targets.
                for (int i = 3; i < Playlists.Count; i++)
                {
                    var playlist = Playlists[i];
                    // Excludes the folder list matching the current Songs save file plus ".jrsp",
                    // so songs are not moved to their own list, and excludes "library.jrsp".
                    if (playlist.Type == SongListType.Folder
                    && !string.Equals(playlist.Filename, Songs.SaveFilename + ".jrsp")
                    && !string.Equals(playlist.Filename, "library.jrsp"))
                    {
                        var menuMove = new MenuFlyoutItem
                        {
                            Icon = Helper.IsDark ? "move.png" : "moveblack.png",
                            Text = isSingleSong ? string.Format(Strings.Move_file_to__0_, playlist) : string.Format(Strings.Move_files___0___to__1_, songs.Count, playlist),
                            Click = async () =>
                            {
                                await MoveSongsToFolder(songs, playlist);
                            }
                        };
                        menuFlyoutItems.Add(menuMove);
                    }
                }
            }
            return Task.FromResult(menuFlyoutItems);
        }

        /// <summary>
        /// Offers existing playlists of the matching kind and always ends with a
        /// move-to-new-playlist item. If any song is a Spotify song, only Spotify playlists are
        /// listed; otherwise only MusicPlaylist entries are listed. Returns an empty list when
        /// songs is empty.
        /// </summary>
        private Task<List<MenuFlyoutItem>> GetMoveMenuItems(IList<SongF> songs)
        {
            var menuFlyoutItems = new List<MenuFlyoutItem>();
            bool isSingleSong = songs.Count == 1;

            if (songs.Any())
            {
                var isSpotify = songs.Any(s => s.Type == SongListType.Spotify);
                for (int i = 3; i < Playlists.Count; i++)
                {
                    var playlist = Playlists[i];

                    // For example, two local songs with three MusicPlaylist entries from index 3
                    // onward produce three move items plus the new-playlist item, four in all.
                    if ((!isSpotify && playlist.Type == SongListType.MusicPlaylist) || (isSpotify && playlist.Type == SongListType.Spotify))
                    {
                        var menuMove = new MenuFlyoutItem
                        {
                            Icon = Helper.IsDark ? "move.png" : "moveblack.png",
                            Text = isSingleSong ? string.Format(Strings.MoveSongTo0, playlist) : string.Format(Strings.MoveSongs0To1, songs.Count, playlist),
                            Click = async () =>
                            {
                                await MoveSongsToPlaylist(songs, playlist, false);
                            }
                        };
                        menuFlyoutItems.Add(menuMove);
                    }
                }

                var menuMoveToNew = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "move.png" : "moveblack.png",
                    Text = isSingleSong ? Strings.MoveSongToNewPlaylist : string.Format(Strings.MoveSongs0ToNewPlaylist, songs.Count)
                };

                // The handler is attached with += and calls async void methods, so the click does
                // not wait for the move to finish.
                if (!isSpotify)
                    menuMoveToNew.Click += () =>
                    {
                        MoveSongsToNewPlaylist(songs);
                    };
                else
                    menuMoveToNew.Click += () =>
                    {
                        MoveSongsToNewSpotifyPlaylist(songs);
                    };

                menuFlyoutItems.Add(menuMoveToNew);
            }
            return Task.FromResult(menuFlyoutItems);
        }

        /// <summary>
        /// Does nothing when playlist creation is cancelled or the name is rejected. Otherwise it
        /// moves the songs without auto-play and then refreshes the playlist combo box.
        /// </summary>
        private async void MoveSongsToNewPlaylist(IList<SongF> songs)
        {
            var songList = await CreateNewNormalPlaylist();
            if (songList != null)
            {
                await MoveSongsToPlaylist(songs, songList, false);
                await RefreshPlaylistComboBox();
            }
        }

        /// <summary>
        /// Same flow as the local version, but the new playlist is created through the Spotify
        /// path.
        /// </summary>
        private async void MoveSongsToNewSpotifyPlaylist(IList<SongF> songs)
        {
            var songList = await CreateNewSpotifyPlaylist();
            if (songList != null)
            {
                await MoveSongsToPlaylist(songs, songList, false);
                await RefreshPlaylistComboBox();
            }
        }

        /// <summary>
        /// Prompts for a name and returns null on cancel, on a missing response, or on a name that
        /// PlaylistHelper rejects. The empty list is written to app data before it is returned, so
        /// it exists even if nothing is added to it later.
        /// </summary>
        internal async Task<SongListF> CreateNewNormalPlaylist()
        {
            var response = await UserDialogs.Instance.PromptAsync(new PromptConfig
            {
                Placeholder = Strings.NewPlaylist,
                OkText = Strings.Create,
            });

            if (response != null && response.Ok && PlaylistHelper.IsValidPlaylistName(response.Text))
            {
                var songList = new SongListF(response.Text);
                // UnknownString is set to the localized Unknown text before the first write.
                songList.UnknownString = Strings.Unknown;

                await FileSystemHelper.WritePlaylistToAppData(songList);
                return songList;
            }
            
            return null;
        }

        /// <summary>
        /// Creates the playlist remotely and turns the result into a local list through
        /// AddSingleSpotifyContent. Any exception in either step is reported and shown as a toast,
        /// and null is returned.
        /// </summary>
        internal async Task<SongListF> CreateNewSpotifyPlaylist()
        {
            var response = await UserDialogs.Instance.PromptAsync(new PromptConfig
            {
                Placeholder = Strings.NewPlaylist,
                OkText = Strings.Create,
            });

            if (response != null && response.Ok && PlaylistHelper.IsValidPlaylistName(response.Text))
            {
                try
                {
                    var spotifyList = await SpotifyHelper.CreatePlaylist(response.Text);
                    return await AddSingleSpotifyContent(spotifyList);
                }
                catch (Exception e)
                {
                    DebugHelper.Report(e);
                    Helper.ShowToast(string.Format(Strings.ErrorUsingService, "Spotify", e.Message), 0);
                }
            }

            return null;
        }

        

        /// <summary>
        /// Adds the songs to the target list; no song is removed from any source list here. Spotify
        /// songs are only added when the target is itself a Spotify list, while local songs go into
        /// any target. The target is written to app data last, even when the Spotify call failed.
        /// </summary>
        private async Task MoveSongsToPlaylist(IList<SongF> songs, SongListF targetPlaylist, bool autoPlayIfSingleSong)
        {
            foreach (var song in songs)
            {
                if (song.Type != SongListType.Spotify || targetPlaylist.Type == SongListType.Spotify)
                    await targetPlaylist.AddSong(song, true);
            }

            // For Spotify targets, the type part of SpotifyIdWithType selects the remote call:
            // "playlist" adds to that playlist id, and "savedTracks" adds to saved tracks. Any
            // other type only changes the local list. The whole songs list is passed to
            // SpotifyHelper.
            if (targetPlaylist.Type == SongListType.Spotify)
            {
                var (type, id) = SpotifyHelper.SplitTypeId(targetPlaylist.SpotifyIdWithType);
                if (type == "playlist")
                {
                    try
                    {
                        await SpotifyHelper.AddTracksToPlaylist(id, songs);
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e);
                        // A remote failure only shows a toast; the local additions above are kept
                        // and still saved.
                        Helper.ShowToast(string.Format(Strings.ErrorUsingService, "Spotify", e.Message), 0);
                    }
                }
                else if (type == "savedTracks")
                {
                    try
                    {
                        await SpotifyHelper.AddTracksToSavedTracks(songs);
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e);
                        Helper.ShowToast(string.Format(Strings.ErrorUsingService, "Spotify", e.Message), 0);
                    }
                }
            }

            // With auto-play and exactly one song, that song's UniqueId becomes LastToken with
            // LastPosition 0. With two or more songs, neither value is changed.
            if (autoPlayIfSingleSong && songs.Count == 1)
            {
                targetPlaylist.LastToken = songs[0].UniqueId;
                targetPlaylist.LastPosition = 0;
            }
            
            await FileSystemHelper.WritePlaylistToAppData(targetPlaylist);
        }

        /// <summary>
        /// Loads the target from app data by filename and does nothing if the read returns null.
        /// </summary>
        private async Task MoveSongsToPlaylist(IList<SongF> songs, SongListMeta playlist, bool autoPlayIfSingleSong)
        {
            var list = await FileSystemHelper.ReadJsonFromAppData<SongListF>(playlist.Filename);
            if (list != null)
            {
                await MoveSongsToPlaylist(songs, list, autoPlayIfSingleSong);
            }
        }

        /// <summary>
        /// Builds one action sheet for the current selection, with folder-move items first and
        /// playlist-move items after them.
        /// </summary>
        private async void MoveBox_OnClicked(object sender, EventArgs e)
        {
            DebugHelper.Track("MoveBox_OnClicked", null);
            var selectedItems = Context.IsEditing ? GetSelectedSongs() : GetListWithCurrentSong();

            if (selectedItems.Any() && selectedItems[0] != null)
            {
                var flyout = new ActionSheetConfig();
                flyout.SetCancel(Strings.Cancel);

                {
                    var moveFileMenuItems = await GetMoveFileMenuItems(selectedItems);
                    if (moveFileMenuItems.Any())
                    {
                        foreach (var flyoutItem in moveFileMenuItems)
                            flyout.Add(flyoutItem);
                    }

                    var moveMenuItems = await GetMoveMenuItems(selectedItems);
                    // A split menu is shown only when a current song exists, the selection holds a
                    // song other than it, and there is more than one move item. Since the last
                    // item is always new-playlist, that means at least one existing playlist is
                    // offered.
                    if (CurrentSong != null && selectedItems.Any(s => s != CurrentSong) && moveMenuItems.Count > 1)
                    {
                        var moveSelectedSongsMenuItems = new MenuFlyoutItem
                        {
                            Text = selectedItems.Count == 1 ? Strings.MoveSelectedSong : Strings.MoveSelectedSongs + selectedItems.Count.ToString() + ")..."
                        };
                        moveSelectedSongsMenuItems.Click = () =>
                        {
                            var innerFlyout = new ActionSheetConfig();
                            innerFlyout.SetCancel(Strings.Cancel);
                            foreach (var flyoutItem in moveMenuItems)
                                innerFlyout.Add(flyoutItem);

                            UserDialogs.Instance.ActionSheet(innerFlyout);
                        };
                        flyout.Add(moveSelectedSongsMenuItems);

                        var moveCurrentSongsMenuItems = new MenuFlyoutItem
                        {
                            Text = Strings.MoveCurrentSong
                        };
                        // The current song's items are built only when this entry is clicked, so
                        // they use CurrentSong as it is at click time.
                        moveCurrentSongsMenuItems.Click = async () =>
                        {
                            var subFlyout = new ActionSheetConfig();
                            subFlyout.SetCancel(Strings.Cancel);
                            foreach (var flyoutItem in await GetMoveMenuItems(new List<SongF> { CurrentSong }))
                                subFlyout.Add(flyoutItem);
                            UserDialogs.Instance.ActionSheet(subFlyout);
                        };
                        flyout.Add(moveCurrentSongsMenuItems);
                    }
                    else
                    {
                        // Without the split, the playlist items go straight into the top sheet
                        // after any folder items.
                        foreach (var flyoutItem in moveMenuItems)
                            flyout.Add(flyoutItem);
                    }
                }
                UserDialogs.Instance.ActionSheet(flyout);
            }
        }

        /// <summary>
        /// Forwards the save button click to OnSaveBoxClicked.
        /// </summary>
        private void SaveBox_OnClicked(object sender, EventArgs e)
        {
            OnSaveBoxClicked();
        }
    }
}
