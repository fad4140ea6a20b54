/*
 * Runs the trash, export and sort toolbar actions of the main song list, each building an action
 * sheet whose entries depend on the current playlist, song, selection and platform. Deleting
 * removes songs from playback first, then deletes each one according to where it comes from, and
 * gathers every failure into one alert. Exporting asks for a folder and copies songs one at a time
 * on a background task. The fields _currentExportedSongs and _totalExportSongs are shared with
 * ReportProgress, so per-file progress can be turned into overall progress. Sorting maps either a
 * grid column or an action sheet choice onto Songs.SortingMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.ViewModels;
using REALShufflePlayer.Shared;
using REALShufflePlayer.Shared.Extensions;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        #region Private Methods

        
        /// <summary>
        /// Removes the songs from the playback controller before touching any underlying item, then
        /// deletes each non-null song by its source type. A failure is recorded and the loop goes
        /// on, so one bad song never stops the rest.
        /// </summary>
        private async Task DeleteSongs(IList<SongF> songs)
        {
            // Display strings of songs that were not deleted, whether the delete threw or the
            // source type cannot be deleted at all.
            var notdeletedFiles = new List<string>();
            await PlaybackController.Instance.RemoveSongs(songs);
            // OneDrive login happens once before the loop rather than per song. A login failure is
            // only reported here; the per-song deletes are still tried, and their own failures
            // land in the list.
            if (songs.Any(s => s.Type == SongListType.OneDriveFileList))
            {
                try
                {
                    await OneDriveService.Login();
                }
                catch (Exception ex)
                {
                    DebugHelper.Report(ex);
                }
            }
            // Null entries are skipped without being listed as failures.
            foreach (var song in songs.Where(song => song != null))
            {
                try
                {
                    switch (song.Type)
                    {
                        case SongListType.LocalFilelist:
                        case SongListType.CloudFileList:
                        {
                            // On iOS, local and cloud songs are deleted through the platform
                            // library provider; elsewhere the file behind the song is deleted from
                            // the file system.
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                // ReSharper disable once SuspiciousTypeConversion.Global
                                DependencyService.Get<ILibraryProvider>().DeleteSong(song);
                            }
                            else
                            {
                                await FileSystemHelper.DeleteFile(await song.GetFile());
                            }

                            break;
                        }
                        case SongListType.OneDriveFileList:
                            // Relies on the single OneDrive login done before the loop.
                            await OneDriveService.DeleteItemById(song.UniqueId, song.GetDriveIdWithFallback());
                            break;
                        case SongListType.GoogleDriveFileList:
                            // Unlike OneDrive, Google Drive logs in again for every song deleted.
                            await GoogleDriveService.Login();
                            await GoogleDriveService.DeleteItemById(song.Token);
                            break;
                        case SongListType.SpotifyPlaylist:
                        {
                            await SpotifyHelper.Login();
                            // The playlist id comes from the current song list, not from the song
                            // itself, so the song is removed from the list currently shown.
                            await SpotifyHelper.DeleteItem(Songs.SpotifyIdWithType, song.Token, song.Path);
                            break;
                        }
                        case SongListType.WebUrlCollection:
                            // Web URLs cannot be deleted, so they are listed as not deleted
                            // without throwing.
                            notdeletedFiles.Add(song.ToString());
                            break;
                        default:
                            // An unhandled source type throws, which the catch below turns into a
                            // listed failure.
                            throw new ArgumentOutOfRangeException();
                    }
                }
                catch (Exception e)
                {
                    DebugHelper.Report(e);
                    notdeletedFiles.Add(song.ToString());
                }
            }

            // The failures are numbered from 1, so two of them produce the lines "1. A" and "2. B"
            // under the problem text.
            if (notdeletedFiles.Any())
            {
                var sb = new StringBuilder();
                var ix = 0;
                foreach (var nf in notdeletedFiles)
                {
                    ix++;
                    sb.AppendLine(ix + ". " + nf);
                }

                await UserDialogs.Instance.AlertAsync(Strings.DeleteProblemContent + Environment.NewLine + Environment.NewLine + sb,
                    Strings.DeleteProblemTitle);
            }
        }

        /// <summary>
        /// async void because it is wired directly as a menu click handler. The selection moves to
        /// the first playlist before the delete, so the playlist being removed is no longer
        /// selected. Its filename is kept in _deletePlaylist first.
        /// </summary>
        private async void DeletePlaylistItemOnClick()
        {
            DebugHelper.Track();

            var playlist = Context?.SelectedPlaylist;
            if (playlist != null)
            {
                _deletePlaylist = playlist.Filename;
                Context.SelectedPlaylist = Context.Playlists[0];
                await DeletePlaylist(playlist);
                await RefreshPlaylistComboBox();
            }
        }

        private async void ClearPlaylistItemOnClick()
        {
            DebugHelper.Track();
            // Playback is reset only when a song is current; the list is then emptied, laid out
            // again and the state saved.
            if (CurrentSong != null)
            {
                await PlaybackController.Instance.ResetPlayback(true);
            }

            Songs.Songs.Clear();
            RefreshLayout();

            await PlaybackController.Instance.Save();
        }

        /// <summary>
        /// Builds the trash action sheet, adding each entry only when it applies: delete playlist,
        /// clear playlist, delete or remove the current song, and delete or remove the selected
        /// songs.
        /// </summary>
        private void TrashBox_OnClicked(object sender, EventArgs e)
        {
            DebugHelper.Track();
            var actionItems = new ActionSheetConfig();
            actionItems.SetCancel(Strings.Cancel);
            // Only playlists past index 2 can be deleted, so the first three entries never get
            // this option. A selection not found in the list gives -1 and is not offered either.
            if (Context.Playlists.IndexOf(Context.SelectedPlaylist) > 2)
            {
                var deletePlaylistItem = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "trash.png" : "trashblack.png",
                    Text = Strings.DeletePlaylist,
                    Click = DeletePlaylistItemOnClick
                };

                actionItems.Add(deletePlaylistItem);
            }

            if (Songs.Songs.Count != 0)
            {
                var clearPlaylistItem = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "clearplaylistwhite.png" : "clearplaylist.png",
                    Text = Strings.ClearPlaylist,
                    Click = ClearPlaylistItemOnClick
                };

                actionItems.Add(clearPlaylistItem);
            }

            if (CurrentSong != null)
            {
                // Deleting the current song from disk is offered only on Android and never for web
                // URLs.
                if (CurrentSong.Type != SongListType.WebUrlCollection && Context.IsAndroid)
                {
                    var deleteCurrentItem = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "trash.png" : "trashblack.png",
                        Text = Strings.DeleteCurrentSongFromDisk,
                        Click = async () => await DeleteSong(CurrentSong),
                    };

                    actionItems.Add(deleteCurrentItem);
                }

                // The click lambdas read CurrentSong when clicked, not when the menu is built, so
                // they act on whatever song is current at that moment.
                var removeCurrentItem = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "removewhite.png" : "remove.png",
                    Text = Strings.RemoveCurrentSongFromPlaylist,
                    Click = async () => await PlaybackController.Instance.RemoveSong(CurrentSong)
                };

                actionItems.Add(removeCurrentItem);
            }

            // The selection is captured now; the delete and remove lambdas below act on this list
            // even if the selection changes before a click.
            var selectedSongs = GetSelectedSongs();
            if (Context.IsEditing && selectedSongs.Count > 0)
            {
                // Delete is offered when at least one selected song reports CanBeDeleted. It is
                // withheld when every selected song is a local file on iOS. DeleteSongs still
                // receives the whole selection and tries each song.
                if (selectedSongs.Any(s => s.CanBeDeleted))
                {
                    if (!selectedSongs.All(s => s.Type == SongListType.LocalFilelist && Device.RuntimePlatform == Device.iOS))
                    {
                        var deleteSelectedItem = new MenuFlyoutItem
                        {
                            Icon = Helper.IsDark ? "trash.png" : "trashblack.png",
                            Text = string.Format(Strings.DeleteSelectedSongs0FromDisk, selectedSongs.Count),
                            Click = async () => await DeleteSongs(selectedSongs)
                        };

                        actionItems.Add(deleteSelectedItem);
                    }
                }

                var removeSelectedSongsFromCurrentPlaylist = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "removewhite.png" : "remove.png",
                    Text = string.Format(Strings.RemoveSelectedSongs0FromList, selectedSongs.Count),
                    Click = async () => await PlaybackController.Instance.RemoveSongs(selectedSongs)
                };

                actionItems.Add(removeSelectedSongsFromCurrentPlaylist);
            }

            UserDialogs.Instance.ActionSheet(actionItems);
        }


        /// <summary>
        /// Exports the given songs into a folder the user picks, one song at a time, then reports
        /// either all failures or success in an alert.
        /// </summary>
        private async Task ExportToFolder(IList<SongF> songs, bool isExportingCurrent = false)
        {
            try
            {
                var folder = await FileSystemHelper.ShowFolderPicker();
                // A cancelled picker (null folder) or an empty list does nothing further.
                if (folder != null && songs.Any())
                {
                    var exceptions = new List<ExportException>();
                    Context.ShowProgress = true;
                    RefreshLayout();
                    ProgressBar.Progress = 0;
                    // The shared counter drives this loop and is also read by ReportProgress,
                    // which places per-file progress within the current song's share of the bar.
                    _currentExportedSongs = 0;
                    while (_currentExportedSongs < songs.Count)
                    {
                        var song = songs[_currentExportedSongs];
                        _totalExportSongs = songs.Count;
                        // The bar is set to the fraction already done before each song; with 4
                        // songs at index 1 it shows 0.25 and the label reads "1 / 4".
                        var oldProgress = _currentExportedSongs == 0 ? 0 : (double)_currentExportedSongs / _totalExportSongs;
                        ProgressBar.Progress = oldProgress;
                        ProgressBarStatusText.Text = _currentExportedSongs + " / " + songs.Count;
                        // The copy runs off the UI thread but is awaited, so songs are exported
                        // strictly in order. Web URL songs go to the download location instead of
                        // the picked folder.
                        await Task.Run(async () =>
                        {
                            if (song.Type == SongListType.WebUrlCollection)
                            {
                                await LibraryHandler.ExportSongToDownload(song, exceptions, true);
                            }
                            else
                            {
                                await LibraryHandler.ExportSongToFolder(song, folder, exceptions);
                            }
                        });
                        // The counter advances whether or not the song succeeded; failures are
                        // collected in the exceptions list passed to LibraryHandler.
                        _currentExportedSongs++;
                    }

                    Context.ShowProgress = false;
                    RefreshLayout();

                    if (exceptions.Any())
                    {
                        var sb = new StringBuilder();
                        sb.Append(Strings.The_following_songs_failed_to_download_or_copy__);
                        sb.AppendLine();

                        // Each failure is shown numbered from 1 with the song and its reason.
                        for (var i = 0; i < exceptions.Count; i++)
                        {
                            var ex = exceptions[i];
                            sb.AppendLine($"({i + 1}) \"{ex.FailedSong}\" ➤ {ex.Reason}");
                        }

                        await UserDialogs.Instance.AlertAsync(sb.ToString(), Strings.Errors_during_copy_export);
                    }
                    else
                    {
                        await UserDialogs.Instance.AlertAsync(Strings.All_items_were_succesfully_copied_downloaded,
                            Strings.Copy_Export_succesfull);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception escaping the loop or the folder picker ends the export with one
                // alert carrying its message.
                await UserDialogs.Instance.AlertAsync(Strings.Export_failed + e.Message);
            }
        }

        /// <summary>
        /// Streams the URL into the file's write stream and reports progress and speed through
        /// ReportProgress and ReportSpeed. YouTube downloads go in chunks of 10 * 1024 * 1024 =
        /// 10,485,760 bytes; others use a single large-file download.
        /// </summary>
        private async Task DownloadFromUrlToFile(Uri uri, IFile file, bool isYouTube)
        {
            var progress = new Progress<double>(ReportProgress);
            var speed = new Progress<double>(ReportSpeed);

            var stream = await FileSystemHelper.GetWriteStream(file);
            if (isYouTube)
            {
                await DownloadService.Instance.DownloadLargeFileInChunks(uri, 10 * 1024 * 1024, stream, progress, speed);
            }
            else
            {
                await DownloadService.Instance.DownloadLargeFile(uri, stream, progress, speed);
            }
        }

        [Localizable(false)]
        private void ReportSpeed(double speed)
        {
            var unit = "Kb/s";
            var amount = Math.Round(speed, 0).ToString(CultureInfo.CurrentCulture);
            if (speed > 1024d)
            {
                unit = "Mb/s";
                amount = Math.Round((speed / 1024), 2).ToString(CultureInfo.CurrentCulture);
            }
            Helper.RunUi(() => { ProgressBarSpeedText.Text = amount + " " + unit; });
        }
        /// <summary>
        /// Treats progress as the fraction done of the current song and scales it into that song's
        /// slice of the whole export. With 4 songs at index 1 and progress 0.5, this gives 0.25 +
        /// 0.25 * 0.5 = 0.375. The result is clamped to 0..1 before the bar is updated on the UI
        /// thread.
        /// </summary>
        private void ReportProgress(double progress)
        {
            var step = (1d / _totalExportSongs);
            var oldProgress = _currentExportedSongs == 0 ? 0 : (double)_currentExportedSongs / _totalExportSongs;
            var progressByStep = step * progress;
            var totalProgress = oldProgress + progressByStep;
            totalProgress = Math.Min(1, totalProgress);
            totalProgress = Math.Max(0, totalProgress);
            Helper.RunUi(() => { ProgressBar.Progress = totalProgress; });
        }

        /// <summary>
        /// Returns at most one copy/download entry, and only on Android when at least one song is
        /// neither a web URL nor from a Spotify playlist. The text tells a single current song
        /// apart from a single selected song or a multi-song selection. The work is synchronous, so
        /// the list is wrapped in a completed task.
        /// </summary>
        private Task<List<MenuFlyoutItem>> GetExportMenuItems(IList<SongF> songs)
        {
            var menuFlyoutItems = new List<MenuFlyoutItem>();

            if (!songs.All(s => s.Type == SongListType.WebUrlCollection || s.Type == SongListType.SpotifyPlaylist) &&
                Context.IsAndroid)
            {
                if (songs.Count == 1)
                {
                    var exportCurrentToLocalFolder = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "copywhite.png" : "copy.png",
                        Text = songs[0] == CurrentSong ? Strings.Copy_Download_the_current_song : Strings.Copy_Download_the_selected_song,
                        Click = async () => await ExportToFolder(songs)
                    };
                    menuFlyoutItems.Add(exportCurrentToLocalFolder);
                }
                else
                {
                    var exportToLocalFolder = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "copywhite.png" : "copy.png",
                        Text = string.Format(Strings.Copy_Download_the_selected_songs___0__, songs.Count),
                        Click = async () => await ExportToFolder(songs)
                    };
                    menuFlyoutItems.Add(exportToLocalFolder);
                }
            }
            return Task.FromResult(menuFlyoutItems);
        }

        private void ExportBox_OnClicked(object sender, EventArgs e)
        {
            OnExportBoxClicked();
        }

        /// <summary>
        /// Offers exporting the complete list, the filtered list, and the selected or current
        /// songs, adding each entry only when it has songs to export.
        /// </summary>
        private async void OnExportBoxClicked()
        {
            DebugHelper.Track();

            var flyout = new ActionSheetConfig();
            if (Songs?.Songs != null && Songs.Songs.Count != 0)
            {
                var exportCompleteItem = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "copywhite.png" : "copy.png",
                    Text = Strings.Copy_Download_the_complete_list,
                    Click = async () => { await ExportToFolder(Songs.Songs); }
                };
                flyout.Add(exportCompleteItem);
            }

            // The filtered list is fetched here only to decide whether to offer the entry; the
            // click fetches it again, so the export uses the list as displayed at that time.
            var filteredSongs = await PlaybackController.Instance.GetDisplayedSongs(true);
            if (Songs != null && Songs.IsFiltered() && filteredSongs.Count != 0)
            {
                var exportFilteredItem = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "copywhite.png" : "copy.png",
                    Text = Strings.Copy_Download_the_filtered_list,
                    Click = async () =>
                    {
                        var list = await PlaybackController.Instance.GetDisplayedSongs(true);
                        await ExportToFolder(list);
                    }
                };
                flyout.Add(exportFilteredItem);
            }

            // In editing mode the selected songs are exported; otherwise the list built around the
            // current song is used.
            var songsToCopy = Context != null && Context.IsEditing ? GetSelectedSongs() : GetListWithCurrentSong();

            // The entry is skipped when that list is empty or starts with a null entry.
            if (songsToCopy.Any() && songsToCopy[0] != null)
            {
                var menuItems = await GetExportMenuItems(songsToCopy);
                foreach (var menuFlyoutItem in menuItems)
                {
                    flyout.Add(menuFlyoutItem);
                }
            }

            flyout.SetCancel(Strings.Cancel);
            UserDialogs.Instance.ActionSheet(flyout);
        }

        /// <summary>
        /// Maps the last column added to the grid's sort onto Songs.SortingMode, with an unknown
        /// column giving None. A descending direction sets InvertSorting. When no column is added,
        /// the mode becomes None and InvertSorting keeps its previous value.
        /// </summary>
        private void SongsListView_SortColumnsChanging(object sender, Syncfusion.SfDataGrid.XForms.DataGridSortColumnsChangingEventArgs e)
        {
            var sortColumn = e?.AddedItems?.LastOrDefault();
            if (sortColumn != null)
            {
                switch (sortColumn.ColumnName)
                {
                    case nameof(SongF.MappedTitle):
                        Songs.SortingMode = SortingMode.Title;
                        break;
                    case nameof(SongF.MappedArtist):
                        Songs.SortingMode = SortingMode.Artist;
                        break;
                    case nameof(SongF.MappedDuration):
                        Songs.SortingMode = SortingMode.Duration;
                        break;
                    case nameof(SongF.MappedAlbum):
                        Songs.SortingMode = SortingMode.Album;
                        break;
                    case nameof(SongF.MappedBitrate):
                        Songs.SortingMode = SortingMode.Bitrate;
                        break;
                    case nameof(SongF.MappedDate):
                        Songs.SortingMode = SortingMode.Date;
                        break;
                    case nameof(SongF.MappedPath):
                        Songs.SortingMode = SortingMode.Path;
                        break;
                    default:
                        Songs.SortingMode = SortingMode.None;
                        break;
                }

                // Only the direction of the last added column counts; earlier sort columns are
                // ignored.
                Songs.InvertSorting = sortColumn.SortDirection == Syncfusion.Data.ListSortDirection.Descending;

                RefreshSortingArrow();
            }
            else
            {
                Songs.SortingMode = SortingMode.None;
                RefreshSortingArrow();
            }
        }

        private void SortBox_OnClicked(object sender, EventArgs e)
        {
            OnSortBoxClicked();
        }

        /// <summary>
        /// Shows the current sort mode in the title and lists every other mode. The invert entry
        /// re-sorts by the current mode with inversion requested.
        /// </summary>
        private void OnSortBoxClicked()
        {
            DebugHelper.Track();
            var flyout = new ActionSheetConfig();
            flyout.SetCancel(Strings.Cancel);
            flyout.SetMessage(Strings.SelectSortMode);
            // Stays empty if the mode is not one of the cases below, leaving just the title
            // prefix.
            var currentSortMode = "";

            switch (Songs.SortingMode)
            {
                case SortingMode.None:
                    currentSortMode = Strings.NoneRadioButton_Content;
                    break;
                case SortingMode.Title:
                    currentSortMode = Strings.TitleRadioButton_Content;
                    break;
                case SortingMode.Artist:
                    currentSortMode = Strings.ArtistRadioButton_Content;
                    break;
                case SortingMode.Duration:
                    currentSortMode = Strings.DurationRadioButton_Content;
                    break;
                case SortingMode.Album:
                    currentSortMode = Strings.AlbumRadioButton_Content;
                    break;
                case SortingMode.Bitrate:
                    currentSortMode = Strings.BitrateRadioButton_Content;
                    break;
                case SortingMode.Date:
                    currentSortMode = Strings.DateRadioButton_Content;
                    break;
                case SortingMode.Path:
                    currentSortMode = Strings.PathRadioButton_Content;
                    break;
            }
            flyout.SetTitle(Strings.CurrentSortMode + currentSortMode);

            if (Songs.SortingMode != SortingMode.None)
                flyout.Add(Strings.NoneRadioButton_Content, async () => { await Sort(SortingMode.None); });

            if (Songs.SortingMode != SortingMode.Title)
                flyout.Add(Strings.TitleRadioButton_Content, async () => { await Sort(SortingMode.Title); }, "titleblack.png");

            if (Songs.SortingMode != SortingMode.Artist)
                flyout.Add(Strings.ArtistRadioButton_Content, async () => { await Sort(SortingMode.Artist); }, "artistblack.png");

            if (Songs.SortingMode != SortingMode.Duration)
                flyout.Add(Strings.DurationRadioButton_Content, async () => { await Sort(SortingMode.Duration); }, "clockblack.png");

            if (Songs.SortingMode != SortingMode.Album)
                flyout.Add(Strings.AlbumRadioButton_Content, async () => { await Sort(SortingMode.Album); }, "albumblack.png");

            if (Songs.SortingMode != SortingMode.Bitrate)
                flyout.Add(Strings.BitrateRadioButton_Content, async () => { await Sort(SortingMode.Bitrate); }, "bitrateblack.png");

            if (Songs.SortingMode != SortingMode.Date)
                flyout.Add(Strings.DateRadioButton_Content, async () => { await Sort(SortingMode.Date); }, "dateblack.png");

            if (Songs.SortingMode != SortingMode.Path)
                flyout.Add(Strings.PathRadioButton_Content, async () => { await Sort(SortingMode.Path); }, "linkblack.png");

            flyout.Add(Strings.InvertSortingButton_Content, async () => { await Sort(Songs.SortingMode, true); });
            // Shown through the platform service rather than UserDialogs; nothing appears when
            // PlatformService is null.
            PlatformService?.ShowActionSheet(flyout);
        }
        #endregion
    }
}
