/*
 * Adds content to the player and removes playlist files. An action sheet lists the sources for the
 * current platform, and each choice runs an async helper. Each source helper builds a SongListF,
 * sets the field for its source and writes the list to app data unless a playlist with the same id
 * already exists. AddSongsToPlaylist puts songs straight into the loaded list, and for Spotify
 * lists also into the Spotify account, or hands them to MoveSongsToPlaylist for any other list.
 * AddFromLink reads a URL as a YouTube video, playlist or channel, checked in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Models.Api;
using REALShufflePlayer.Forms.ViewModels;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Models.Api;
using REALShufflePlayer.Shared.Services;
using Plugin.Connectivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        /// <summary>
        /// Builds the context-menu entries that change the played state of the given songs. A mixed
        /// selection gets both entries, a uniform one gets one, and an empty list gets none because
        /// Any is false for both checks. Nothing is awaited, so the list is wrapped in an
        /// already-completed task.
        /// </summary>
        private Task<List<MenuFlyoutItem>> GetPlayedMenuItems(IList<SongF> songs)
        {
            var optionList = new List<MenuFlyoutItem>();
            // Picks singular text for one song; otherwise the count is formatted into the plural
            // string, e.g. 3 songs gives the "0" placeholder the value 3.
            var single = songs.Count == 1;

            if (songs.Any(s => s.Played)) //at least one song is played
            {
                var markUnplayed = new MenuFlyoutItem
                {
                    Icon = Shapes.Check(false, Helper.IsDark),
                    Text = single ? Strings.MarkSongAsUnplayed : string.Format(Strings.MarkSongs0AsUnplayed, songs.Count)
                };
                markUnplayed.Click += () =>
                {
                    Songs.MoveSongsToUnplayed(songs);
                    // Redraws after the move so the changed played state shows at once.
                    RefreshLayout();
                };
                optionList.Add(markUnplayed);
            }

            if (songs.Any(s => !s.Played)) //at least one song is unplayed
            {
                var markPlayed = new MenuFlyoutItem
                {
                    Icon = Shapes.Check(true, Helper.IsDark),
                    Text = single ? Strings.MarkSongsAsPlayed : string.Format(Strings.MarkSongs0AsPlayed, songs.Count)
                };
                markPlayed.Click += () =>
                {
                    Songs.MoveSongsToPlayed(songs);
                    RefreshLayout();
                };
                optionList.Add(markPlayed);
            }

            return Task.FromResult(optionList);
        }


        private void AddBox_OnClicked(object sender, EventArgs e)
        {
            DebugHelper.Track(nameof(AddBox_OnClicked));

            var config = new ActionSheetConfig();
            config.SetCancel(Strings.Cancel);
            config.SetTitle(Strings.AddBox_ToolTipService_ToolTip);

            // iOS offers the device music library as its local source, and every other platform
            // offers storage folders.
            if (Device.RuntimePlatform == Device.iOS)
            {
                config.Add(string.Format(Strings.From_, Strings.MusicLibrary), async () => await TryAddSongsFromLibrary(),
            Helper.IsDark ? "album.png" : "albumblack.png");
            }
            else
            {
                config.Add(string.Format(Strings.From_, Strings.Storage), async () => await TryAddFromStorage(),
                    Helper.IsDark ? "folderwhite.png" : "folder.png");
            }

            // disabled until Xamarin.iOS can display embedded websites properly, so they can log in to YouTube (Google website would refuse otherwise)
            if (Device.RuntimePlatform != Device.iOS)
                config.Add(string.Format(Strings.From_, "YouTube"), async () => await TryAddYouTube(),
                    Helper.IsDark ? "youtubewhite.png" : "youtube.png");

            config.Add(string.Format(Strings.From_, "Spotify"), async () => await TryAddSpotify(),
                Helper.IsDark ? "spotifywhite.png" : "spotify.png");
            config.Add(string.Format(Strings.From_, "OneDrive"), async () => await TryAddOneDrive(),
                Helper.IsDark ? "onedrivewhite.png" : "onedrive.png");

            config.Add(string.Format(Strings.From_, "Google Drive"), async () => await TryAddGoogleDrive(),
                Helper.IsDark ? "googledrivewhite.png" : "googledrive.png");
            config.Add(Strings.AddLinkedPlaylists_Text, async () => await TryAddLinkedPlaylists(),
                Helper.IsDark ? "linkwhite.png" : "linkblack.png");

            // Only shows the sheet: each option's async lambda runs later, when the user picks it,
            // so this handler returns before anything is added.
            UserDialogs.Instance.ActionSheet(config);
        }

        private async Task TryAddSongsFromLibrary()
        {
            DebugHelper.Track(nameof(TryAddSongsFromLibrary));

            // Platforms that register no ILibraryProvider end here without a message.
            var libraryProvider = DependencyService.Get<ILibraryProvider>();
            if (libraryProvider == null)
                return;

            // Only the adding loop below is guarded. Songs are added one at a time in order, so an
            // exception stops at that song, leaves the earlier ones in the list and shows the
            // alert.
            var songs = await libraryProvider.GetSongs();
            try
            {
                if (songs != null)
                    foreach (var song in songs)
                        await Songs.AddSong(song);
            }
            catch (Exception ex)
            {
                await UserDialogs.Instance.AlertAsync(Strings.Couldn_t_add_file_s___ + ex.Message);
            }
        }

        internal async Task<SongListF> AddSingleOneDriveFolder(List<string> folder, string driveId)
        {
            // An empty path means the drive root and is named "root". The name is worked out
            // before the drive marker is inserted, so the marker never appears in it.
            var name = string.IsNullOrEmpty(OneDriveService.ToStringPath(folder))
                ? "root"
                : OneDriveService.ToStringPath(folder);
            var newList = new SongListF(name) {UnknownString = Strings.Unknown};
            // Changes the caller's list: the "drive:" entry with the id goes first, so the stored
            // path is the drive followed by the folder segments.
            folder.Insert(0, "drive:" + driveId);
            newList.OneDrivePath = folder;
            // Writes only when no loaded playlist has the same id. The new object is returned
            // either way, so adding a duplicate gives the caller a list without saving it a second
            // time.
            if (Playlists.All(p => p.GetIdWithFallback() != newList.GetMeta().GetIdWithFallback()))
                await FileSystemHelper.WritePlaylistToAppData(newList);
            return newList;
        }

        internal async Task<SongListF> AddSingleGoogleDriveFolder(string parentId, string name)
        {
            var newList = new SongListF(name) {UnknownString = Strings.Unknown};
            // The parent folder id is what identifies this Google Drive source; the name is only
            // for display.
            newList.GoogleDriveParentId = parentId;
            if (Playlists.All(p => p.GetIdWithFallback() != newList.GetMeta().GetIdWithFallback()))
                await FileSystemHelper.WritePlaylistToAppData(newList);
            return newList;
        }

        private async Task TryAddFromStorage()
        {
            DebugHelper.Track(nameof(TryAddFromStorage));

            // Only user lists are offered as targets, and the fallback is the first of them.
            var playlists = Playlists.Where(p => p.Type == SongListType.UserList).ToList();
            var curPl = Context.SelectedPlaylist;
            // A selected playlist of another type, or none at all, falls back to the first user
            // list. That is null when no user list exists.
            if (curPl?.Type != SongListType.UserList)
            {
                curPl = playlists.FirstOrDefault();
            }
            // The popup's view model gets this view, the candidate lists and the target to
            // preselect; the popup's bool result is ignored.
            await ShowCustomViewPopup<bool>(new AddFromStorageView(), new AddFromStorageViewModel(this, playlists, curPl));
        }

        internal async Task<SongListF> AddSingleFolderPlaylist(IFolder folder)
        {
            try
            {
                var path = folder.Path;
                var extDirs = DependencyService.Get<IFileSystemHelper>().GetExternalFolders();
                // The display name is the folder path made relative to the device's external
                // folders.
                var playlistName = FileSystemHelper.GetRelativePathToExternal(folder.Path, extDirs);
                var newList = new SongListF(playlistName) {UnknownString = Strings.Unknown};
                // Both the token and the path are set from the folder's path.
                newList.FolderToken = path;
                newList.FolderPath = folder.Path;
                if (Playlists.All(p => p.GetIdWithFallback() != newList.GetMeta().GetIdWithFallback()))
                    await FileSystemHelper.WritePlaylistToAppData(newList);
                return newList;
            }
            catch (Exception e)
            {
                // Failures are shown to the user and then null is returned, so callers must expect
                // null.
                await UserDialogs.Instance.AlertAsync(Strings.Adding_folder_failed + e.Message);
            }

            return null;
        }

        internal async Task<SongListF> AddSingleYouTubeContent(YouTubeContent youTubeContent)
        {
            try
            {
                // Example: Title "Mix" with an Owner value formats both into the "by" string,
                // title first. With an empty Owner the name is just "Mix".
                var playlistName = string.IsNullOrEmpty(youTubeContent.Owner)
                    ? youTubeContent.Title
                    : string.Format(Strings._0__by__1_, youTubeContent.Title, youTubeContent.Owner);
                var newList = new SongListF(playlistName) {UnknownString = Strings.Unknown};
                // Channel content carries an uploads playlist, which is used when present;
                // otherwise the content's own Id is treated as the playlist id.
                newList.YoutubePlaylistId = !string.IsNullOrEmpty(youTubeContent.UploadsPlaylistId)
                    ? youTubeContent.UploadsPlaylistId
                    : youTubeContent.Id;
                if (Playlists.All(p => p.GetIdWithFallback() != newList.GetMeta().GetIdWithFallback()))
                    await FileSystemHelper.WritePlaylistToAppData(newList);
                return newList;
            }
            catch (Exception e)
            {
                await UserDialogs.Instance.AlertAsync("Adding YouTube content failed: " + e.Message);
            }

            return null;
        }

        internal async Task<SongListF> AddSingleSpotifyContent(SpotifyContent spotifyContent)
        {
            try
            {
                var newList = new SongListF(spotifyContent.Name) {UnknownString = Strings.Unknown};
                // Stores type and id as one string, e.g. Type "playlist" and Id "abc" give
                // "playlist:abc". SplitTypeId reads this form back.
                newList.SpotifyIdWithType = spotifyContent.Type + ":" + spotifyContent.Id;
                if (Playlists.All(p => p.GetIdWithFallback() != newList.GetMeta().GetIdWithFallback()))
                    await FileSystemHelper.WritePlaylistToAppData(newList);
                return newList;
            }
            catch (Exception e)
            {
                await UserDialogs.Instance.AlertAsync("Adding content from Spotify failed: " + e.Message);
            }

            return null;
        }

        /// <summary>
        /// Two paths: if the target is the list loaded now, songs go straight into it; otherwise
        /// they are moved into the target list's storage.
        /// </summary>
        internal async Task AddSongsToPlaylist(IList<SongF> songs, SongListMeta playlist, bool autoPlayIfSingleSong)
        {
            try
            {
                // Compares ids with the fallback on both sides, because the loaded list and the
                // target meta are different objects.
                if (string.Equals(Songs?.GetMeta()?.GetIdWithFallback(), playlist.GetIdWithFallback()))
                {
                    // Remembers the last song added so it can be played once the loop ends.
                    SongF lastSong = null;
                    foreach (var song in songs)
                    {
                        await Songs.AddSong(song);
                        lastSong = song;
                    }

                    // Plays the last added song whenever the flag is set and at least one song was
                    // added.
                    if (autoPlayIfSingleSong && lastSong != null)
                        await PlaybackController.Instance.PlaySong(lastSong, TimeSpan.Zero, true, false, true);

                    // Spotify-backed lists other than the local single-tracks file also get the
                    // tracks added to the user's Spotify account. The kind is read from the loaded
                    // list's type:id string, and kinds other than "playlist" and "savedTracks" are
                    // skipped.
                    if (playlist.Type == SongListType.Spotify && playlist.Filename != "spotifytracks.jrsp")
                    {
                        var typeId = SpotifyHelper.SplitTypeId(Songs.SpotifyIdWithType);
                        switch (typeId.type)
                        {
                            case "playlist":
                                await SpotifyHelper.AddTracksToPlaylist(typeId.id, songs);
                                break;

                            case "savedTracks":
                                await SpotifyHelper.AddTracksToSavedTracks(songs);
                                break;
                        }
                    }
                }
                else
                {
                    // The single-tracks file may not exist yet, so it is created before songs are
                    // moved into it.
                    if (playlist.Filename == "spotifytracks.jrsp")
                    {
                        await EnsureSpotifySingleTracksPlaylistExist();
                    }
                    await MoveSongsToPlaylist(songs, playlist, autoPlayIfSingleSong);
                }
            }
            catch (Exception e)
            {
                // Every failure from either path is reported and shown as a toast naming Spotify.
                REALShufflePlayer.Shared.Helpers.DebugHelper.Report(e);
                Helper.ShowToast(string.Format(Strings.ErrorUsingService, "Spotify", e.Message));
            }
        }

        private async Task EnsureSpotifySingleTracksPlaylistExist()
        {
            // A null result is taken to mean the single-tracks list has not been created.
            var spotifyTracksPlaylist = await FileSystemHelper.ReadJsonFromAppData<SongListF>("spotifytracks.jrsp");
            if (spotifyTracksPlaylist == null)
            {
                // SaveFilename drops the extension, so "spotifytracks.jrsp" is saved under
                // "spotifytracks"; the type:id comes from "singleTracks" with id "0".
                await FileSystemHelper.WritePlaylistToAppData(
                    new SongListF(Strings.SpotifySingleTracks)
                    {
                        SaveFilename = Path.GetFileNameWithoutExtension("spotifytracks.jrsp"),
                        UnknownString = Strings.Unknown,
                        SpotifyIdWithType = SpotifyHelper.GetTypeId("singleTracks", "0")
                    });
                // Refreshes the playlist picker so the new list can be chosen.
                await RefreshPlaylistComboBox();
            }
        }

        internal async Task AddFromLinkButWaitForStartup(string url)
        {
            // Waits on a thread-pool thread so the UI is not blocked. The wait ends when
            // _migratedSongs is signalled or after 60 seconds; the result is ignored, so the link
            // is added even after a timeout.
            await Task.Run(() => _migratedSongs.WaitOne(TimeSpan.FromSeconds(60)));
            await AddFromLink(url);
        }

        private async Task AddFromLink(string url)
        {
            DebugHelper.Track(nameof(AddFromLink));

            // A URL that matches as a video is handled here and returns, so it is never also tried
            // as a playlist or channel.
            string videoId = YouTubeService.TryGetVideoId(url);
            if (!string.IsNullOrEmpty(videoId))
            {
                // Adding a single video needs a selected playlist; without one the method does
                // nothing.
                if (Context?.SelectedPlaylist != null)
                {
                    try
                    {
                        var videoInfo = await YouTubeService.GetSingleVideo(videoId);
                        var newSong = new SongF();
                        // Fills in the song inside the scope from PreventPropertyUpdates, which
                        // ends when the using block disposes it.
                        using (newSong.PreventPropertyUpdates())
                        {
                            SongHelper.SetSongFromYouTube(videoInfo, newSong);
                        }

                        // The temporary playlist and non-user lists get the video at once. For a
                        // user list the user chooses between the current list and the temporary
                        // one.
                        if (Context.SelectedPlaylist.Filename == "tmp.jrsp" ||
                            Context.SelectedPlaylist.Type != SongListType.UserList)
                        {
                            await AddSongsToPlaylist(new List<SongF> {newSong}, Context.SelectedPlaylist, true);
                        }
                        else
                        {
                            var config = new ActionSheetConfig();
                            config.Title = Strings.AddModeTitle;
                            config.Message = Strings.YouTubeVideoAddDialogQuestion;
                            config.SetCancel(Strings.Cancel);
                            config.Add(Strings.Here, async () =>
                            {
                                await AddSongsToPlaylist(new List<SongF> {newSong}, Context.SelectedPlaylist, true);
                            });
                            config.Add(Strings.TemporaryPlaylist, async () =>
                            {
                                // First throws when no playlist has the file name "tmp.jrsp"; the
                                // exception happens inside the sheet callback, not in this
                                // method's try.
                                var tempPlaylist =
                                    Playlists.First(p => p.Filename == "tmp.jrsp");
                                await AddSongsToPlaylist(new List<SongF> {newSong}, tempPlaylist, true);
                                // Switches to the temporary list after adding, so the video that
                                // starts playing is in the list on screen.
                                SetCurrentPlaylist(tempPlaylist);
                            });
                            // With no PlatformService the sheet is not shown and nothing is added.
                            PlatformService?.ShowActionSheet(config);
                        }
                    }
                    catch (Exception e)
                    {
                        REALShufflePlayer.Shared.Helpers.DebugHelper.Report(e);
                        Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
                    }
                }

                return;
            }

            string playlistId = YouTubeService.TryGetPlaylistId(url);
            if (!string.IsNullOrEmpty(playlistId))
            {
                try
                {
                    var content = await YouTubeService.GetPlaylistInfoFromId(playlistId);
                    // Playlist and channel links both become a new saved list, which is then
                    // selected once the picker has been refreshed.
                    var newList = await AddSingleYouTubeContent(content);
                    await RefreshPlaylistComboBox();
                    SetCurrentPlaylist(newList);
                }
                catch (Exception e)
                {
                    REALShufflePlayer.Shared.Helpers.DebugHelper.Report(e);
                    Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
                }

                return;
            }

            string channelId = YouTubeService.TryGetChannelId(url);
            if (!string.IsNullOrEmpty(channelId))
            {
                try
                {
                    // Channel info goes through the same content path, where its uploads playlist
                    // id is preferred.
                    var content = await YouTubeService.GetChannelInfoFromChannelId(channelId);
                    var newList = await AddSingleYouTubeContent(content);
                    await RefreshPlaylistComboBox();
                    SetCurrentPlaylist(newList);
                }
                catch (Exception e)
                {
                    REALShufflePlayer.Shared.Helpers.DebugHelper.Report(e);
                    Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
                }

                return;
            }
        }

        private async Task DeletePlaylist(SongListMeta list)
        {
            // The file work runs on a background task, so the caller's thread is not used for
            // storage access.
            await Task.Run(async () =>
            {
                var appFolder = FileSystemHelper.AppFolder;

                // meta File
                var metaFileName = list.Filename.Remove(list.Filename.Length - ".jrsp".Length,
                    ".jrsp".Length) + ".meta";
                try
                {
                    // Each of the four deletions has its own try, so a failure on one is logged
                    // and the rest still run.
                    var file = await appFolder.TryGetFile(metaFileName);
                    file.Delete();
                }
                catch (Exception e)
                {
                    DebugHelper.Log(e);
                }

                try
                {
                    var file = await appFolder.TryGetFile(metaFileName + ".backup");
                    // The backup copies may not exist, so a missing file is skipped here.
                    file?.Delete();
                }
                catch (Exception e)
                {
                    DebugHelper.Log(e);
                }

                // song File
                try
                {
                    // Deletes the song file itself; the meta file and both backups are handled in
                    // the other blocks.
                    var file = await appFolder.TryGetFile(list.Filename);
                    file.Delete();
                }
                catch (Exception e)
                {
                    DebugHelper.Log(e);
                }

                try
                {
                    var file = await appFolder.TryGetFile(list.Filename + ".backup");
                    file?.Delete();
                }
                catch (Exception e)
                {
                    DebugHelper.Log(e);
                }
            });
        }

        private async Task DeleteSong(SongF song)
        {
            // Wraps the one song in an array and deletes it through DeleteSongs.
            await DeleteSongs(new[] {song});
        }
    }
}
