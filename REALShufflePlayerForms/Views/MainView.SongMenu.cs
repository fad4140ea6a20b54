/*
 * Builds and shows the action sheet that opens when a song row is long-pressed, or when a right
 * tap reaches ItemRightTapped. ItemRightTapped works out which songs the menu acts on (the
 * multi-selection in editing mode, otherwise just the tapped song). It then appends MenuFlyoutItem
 * entries from inline blocks and helper methods, in a fixed order, and nests multi-target move
 * lists in a second sheet. The queue, rating, tag-edit and smooth-transition helpers build their
 * lists synchronously and wrap them with Task.FromResult. Every Click handler captures the song
 * list as it was when the menu was built, so later selection changes do not affect it.
 */
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;
using Acr.UserDialogs;
using Syncfusion.SfDataGrid.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        /// <summary>
        /// Adds playlist-level entries only when showDeleteClearPlaylist is true, and song-level
        /// entries only when song is non-null. A call with false and null therefore adds nothing,
        /// and no sheet is shown.
        /// </summary>
        async Task ItemRightTapped(SongF song, bool showDeleteClearPlaylist)
        {
            // Takes one snapshot of Context and the current song list and quietly returns if
            // either is missing, so nothing below needs further null checks on them.
            MainViewModel context = Context;
            var songs = Songs?.Songs;

            if (context == null || songs == null)
                return;

            // Any block that adds an entry sets this flag. The sheet is opened only if it is set,
            // so a sheet holding nothing but Cancel never appears.
            bool hasItems = false;

            var flyout = new ActionSheetConfig();
            flyout.SetCancel(Strings.Cancel);

            if (showDeleteClearPlaylist)
            {
                // Deletion is offered only for playlists after index 2. If SelectedPlaylist is not
                // in Playlists, IndexOf gives -1 and the entry is hidden; index 3 shows it, while
                // indexes 0 to 2 do not.
                if (context.Playlists != null && context.Playlists.IndexOf(context.SelectedPlaylist) > 2)
                {
                    var delPlaylist = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "trash.png" : "trashblack.png",
                        Text = Strings.DeletePlaylist,
                        Click = DeletePlaylistItemOnClick,
                    };
                    flyout.Add(delPlaylist);

                    hasItems = true;
                }

                // Clearing is offered only when the current list actually holds songs.
                if (songs.Count != 0)
                {
                    var clearPlaylist = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "clearplaylistwhite.png" : "clearplaylist.png",
                        Text = Strings.ClearPlaylist,
                        Click = ClearPlaylistItemOnClick,
                    };
                    flyout.Add(clearPlaylist);

                    hasItems = true;
                }
            }

            // A null song, such as a long-pressed row whose data is not a SongF, skips every
            // song-level entry below.
            if (song != null)
            {
                // This list is changed below with Add and Clear, and the resulting contents decide
                // every entry's target and count.
                var selectedSongs = GetSelectedSongs();

                if (context.IsEditing)
                {
                    // In editing mode the tapped song joins the existing selection, but only if it
                    // is not already selected (compared by UniqueId). It must also appear among
                    // the displayed songs. It is added to both the grid selection and the local
                    // list so the menu count matches what the user sees.
                    if (selectedSongs.All(s => s.UniqueId != song.UniqueId))
                    {
                        var displayedSongs = await PlaybackController.Instance.GetDisplayedSongs();
                        var item = displayedSongs.FirstOrDefault(r => r.UniqueId == song.UniqueId);

                        if (item != null)
                        {
                            SongsListView?.SelectedItems?.Add(song);
                            selectedSongs.Add(song);
                        }
                    }
                }
                else
                {
                    // Outside editing mode the menu acts only on the tapped song, whatever the
                    // grid selection holds, so singular is always true here.
                    selectedSongs.Clear();
                    selectedSongs.Add(song);
                }

                // Spotify entries are left out of the lists passed to file-move, export, favorite,
                // tag and smooth-transition items. Removing, moving, marking played, rating and
                // queueing still use the full selection.
                var selectedSongsWithoutSpotify = selectedSongs.Where(s => s.Type != SongListType.Spotify).ToList();

                // Chooses between the singular wording and the formatted text that carries the
                // song count.
                bool singular = selectedSongs.Count == 1;

                if (selectedSongs.Any(s => s.CanBeDeleted))
                {
                    // Disk deletion needs at least one deletable song. It is hidden only when
                    // every selected song is Local and the app runs on iOS, so a mixed selection
                    // on iOS still offers it.
                    if (!selectedSongs.All(s => s.Type == SongListType.Local && Device.RuntimePlatform == Device.iOS))
                    {
                        var deleteFileFromDisk = new MenuFlyoutItem
                        {
                            Icon = Helper.IsDark ? "trash.png" : "trashblack.png",
                            Text = singular ? Strings.DeleteCurrentSongFromDisk : String.Format(Strings.DeleteSelectedSongs0FromDisk, selectedSongs.Count),
                            Click = async () =>
                            {
                                await DeleteSongs(selectedSongs);
                            },
                        };

                        flyout.Add(deleteFileFromDisk);

                        hasItems = true;
                    }
                }

                {
                    // This block has no condition, so every non-null song yields at least this
                    // entry, and hasItems is always true on this path.
                    var remove = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "removewhite.png" : "remove.png",
                        Text = singular ? Strings.RemoveThisSongFromPlaylist : string.Format(Strings.RemoveSelectedSongs0FromList, selectedSongs.Count),
                        Click = async () =>
                        {
                            await PlaybackController.Instance.RemoveSongs(selectedSongs);
                        },
                    };

                    flyout.Add(remove);
                    hasItems = true;
                }

                // With a single target folder, the entry goes straight into the main sheet. With
                // several, they are grouped under one entry that opens its own sheet with a Cancel
                // button.
                var moveFileItems = await GetMoveFileMenuItems(selectedSongsWithoutSpotify);

                if (moveFileItems.Any())
                {
                    if (moveFileItems.Count == 1)
                    {
                        flyout.Add(moveFileItems[0]);
                        hasItems = true;
                    }
                    else
                    {
                        var moveFileSubItem = new ActionSheetConfig();
                        moveFileSubItem.SetCancel(Strings.Cancel);

                        foreach (var i in moveFileItems)
                        {
                            moveFileSubItem.Add(i);
                        }

                        var moveFile = new MenuFlyoutItem
                        {
                            Icon = Helper.IsDark ? "move.png" : "moveblack.png",
                            Click = () =>
                            {
                                // Opens the nested sheet from inside the first sheet's handler;
                                // the returned value is not kept.
                                UserDialogs.Instance.ActionSheet(moveFileSubItem);
                            },
                        
                            Text = Strings.Move_files_to_folder
                        };

                        flyout.Add(moveFile);
                        hasItems = true;
                    }
                }

                // These entries act on one specific song, so they appear only when exactly one
                // song is targeted.
                if (singular)
                {
                    var selectedSong = selectedSongs[0];

                    if (selectedSong.Type == SongListType.Youtube)
                    {
                        var getDescription = new MenuFlyoutItem
                        {
                            Icon = Helper.IsDark ? "infowhite.png" : "info.png",
                            Text = Strings.View_description,
                            Click = async () =>
                            {
                                string text;

                                // If the description fetch fails, the error is logged and its text
                                // is shown in the same alert. The click always ends in a dialog
                                // instead of an unhandled exception.
                                try
                                {
                                    var video = await YouTubeService.GetSingleVideo(selectedSong.UniqueId);
                                    text = video.Description;
                                }
                                catch (Exception ex)
                                {
                                    DebugHelper.Log(ex);
                                    text = Strings.Couldn_t_get_description__ + ex;
                                }
                                
                                // The title joins the localized prefix with the song's string
                                // form.
                                await UserDialogs.Instance.AlertAsync(text, Strings.Description_of__ + selectedSong, Strings.OK);
                            },
                        };

                        flyout.Add(getDescription);
                        hasItems = true;
                    }

                    if (selectedSong.Type == SongListType.Onedrive || selectedSong.Type == SongListType.Webdav || selectedSong.Type == SongListType.Spotify 
                        || selectedSong.Type == SongListType.Youtube)
                    {
                        var openWeb = new MenuFlyoutItem
                        {
                            Icon = Helper.IsDark ? "linkwhite.png" : "linkblack.png",
                            Text = Strings.Open_in_web_browser,
                            Click = async () =>
                            {
                                Uri url = null;

                                // OneDrive links are built from the song's UniqueId. YouTube,
                                // Spotify and WebDAV songs use Path directly, so for these types
                                // Path has to hold an absolute URI for the Uri constructor to
                                // accept it.
                                switch (selectedSong.Type)
                                {
                                    case SongListType.Onedrive: url = new Uri("https://onedrive.live.com/?id=" + selectedSong.UniqueId); break;
                                    case SongListType.Youtube:
                                    case SongListType.Spotify:
                                    case SongListType.Webdav: url = new Uri(selectedSong.Path); break;
                                }

                                await Launcher.OpenAsync(url);
                            }
                        };

                        flyout.Add(openWeb);
                        hasItems = true;
                    }
                }

                // Export entries get only the non-Spotify songs; each returned item is added to
                // the main sheet as is.
                var exportItems = await GetExportMenuItems(selectedSongsWithoutSpotify);

                foreach (var i in exportItems)
                {
                    flyout.Add(i);
                    hasItems = true;
                }

                // Both scans check only non-Spotify songs, and each stops at its first match. A
                // mixed selection turns on both flags, so both add and remove can be offered. If
                // Favorites is null or the list is empty, both stay false.
                bool showAdd = false;

                foreach (var s in selectedSongsWithoutSpotify)
                {
                    if (Favorites != null && !await Favorites.ContainsAsync(s))
                    {
                        showAdd = true;
                        break;
                    }
                }

                bool showRemove = false;

                foreach (var s in selectedSongsWithoutSpotify)
                {
                    if (Favorites != null && await Favorites.ContainsAsync(s))
                    {
                        showRemove = true;
                        break;
                    }
                }

                var favoriteItems = await GetFavoriteMenuItems(selectedSongsWithoutSpotify, showAdd, showRemove);

                foreach (var i in favoriteItems)
                {
                    flyout.Add(i);
                    hasItems = true;
                }

                // Exactly one target goes straight into the main sheet. Any other count, zero
                // included, adds a single Move entry that opens a sheet listing those items.
                var moveItems = await GetMoveMenuItems(selectedSongs);

                if (moveItems.Count == 1)
                {
                    flyout.Add(moveItems[0]);
                    hasItems = true;
                }
                else
                {
                    var moveSubItem = new ActionSheetConfig();
                    moveSubItem.SetCancel(Strings.Cancel);

                    foreach (var i in moveItems)
                    {
                        moveSubItem.Add(i);
                    }

                    var move = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "move.png" : "moveblack.png",
                        Text = Strings.Move,
                        Click = () =>
                        {
                            UserDialogs.Instance.ActionSheet(moveSubItem);
                        }
                    };

                    flyout.Add(move);
                    hasItems = true;
                }


                // The remaining groups are appended in this order (played, rating, tag edit,
                // smooth transition, queue), and the sheet shows them in that same order.
                var playedItems = await GetPlayedMenuItems(selectedSongs);
                foreach (var i in playedItems)
                {
                    flyout.Add(i);
                    hasItems = true;
                }

                var ratingItems = await GetRatingMenuItems(selectedSongs);
                foreach (var i in ratingItems)
                {
                    flyout.Add(i);
                    hasItems = true;
                }
             
                var editTagItems = await GetEditTagMenuItems(selectedSongsWithoutSpotify);
                foreach (var i in editTagItems)
                {
                    flyout.Add(i);
                    hasItems = true;
                }

                var smoothItems = await GetSmoothTransitionOverMenuItems(selectedSongsWithoutSpotify);
                foreach (var i in smoothItems)
                {
                    flyout.Add(i);
                    hasItems = true;
                }

                var queueItems = await GetQueueMenuItems(selectedSongs);
                foreach (var i in queueItems)
                {
                    flyout.Add(i);
                    hasItems = true;
                }
            }

            // The sheet is shown without awaiting the user's choice; each entry's Click handler
            // carries out its own action.
            if (hasItems)
            {
                UserDialogs.Instance.ActionSheet(flyout);
            }
        }

        /// <summary>
        /// Passes false, so long presses never offer playlist deletion or clearing. A row whose
        /// data is not a SongF then leaves the menu empty and unshown.
        /// </summary>
        async void SongsListView_OnLongClicked(object sender, GridLongPressedEventArgs e)
        {
            DebugHelper.Track(nameof(SongsListView_OnLongClicked));
            DebugHelper.Log("LongClicked");

            await ItemRightTapped(e.RowData as SongF, false);
        }

        /// <summary>
        /// Both entries can appear together: for example, with one queued and one unqueued song
        /// selected, both Remove and Add are offered for the whole list. Membership uses
        /// QueuedSongs.Contains.
        /// </summary>
        Task<List<MenuFlyoutItem>> GetQueueMenuItems(IList<SongF> songs)
        {
            var items = new List<MenuFlyoutItem>();

            bool singular = songs.Count == 1;

            // Offered when at least one selected song is already in the playback queue; the
            // handler passes the full list, not only the queued ones.
            if (songs.Any(s => Songs.QueuedSongs.Contains(s)))
            {
                var removeFromQ = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "addqueuewhite.png" : "addqueue.png",
                    Text = singular ? Strings.RemoveFromPlaybackQueue : String.Format(Strings.RemoveSongs0FromPlaybackQueue, songs.Count),
                    Click = () =>
                    {
                        Songs.RemoveSongsFromQueue(songs);
                    },
                };

                items.Add(removeFromQ);
            }

            // Offered when at least one selected song is not yet queued.
            if (songs.Any(s => !Songs.QueuedSongs.Contains(s)))
            {
                var addToQ = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "addqueuewhite.png" : "addqueue.png",
                    Text = singular ? Strings.AddToPlaybackQueue : String.Format(Strings.AddSongs0ToPlaybackQueue, songs.Count),
                    Click = () =>
                    {
                        Songs.AddSongsToQueue(songs);
                    },
                };

                items.Add(addToQ);
            }

            return Task.FromResult(items);
        }

        Task<List<MenuFlyoutItem>> GetSmoothTransitionOverMenuItems(IList<SongF> songs)
        {
            var items = new List<MenuFlyoutItem>();

            // Offered only on Android and only for exactly one song. The handler starts that song
            // from TimeSpan.Zero, with the flags given in this call.
            if (Context.IsAndroid && songs.Count == 1)
            {
                var transitionOver = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "playlistwhite.png" : "playblack.png",
                    Text = Strings.Smooth_transition_over,
                    Click = async () =>
                    {
                        await PlaybackController.Instance.PlaySong(songs[0], TimeSpan.Zero, true, false, true, true);
                    }
                };

                items.Add(transitionOver);
            }

            return Task.FromResult(items);
        }

        Task<List<MenuFlyoutItem>> GetEditTagMenuItems(IList<SongF> songs)
        {
            var items = new List<MenuFlyoutItem>();

            // Tag editing is offered only on Android, for one song whose type is Downloads or
            // Local.
            if (songs.Count == 1 && Context.IsAndroid)
            {
                if (songs[0].Type == SongListType.Downloads || songs[0].Type == SongListType.Local)
                {
                    var editTag = new MenuFlyoutItem
                    {
                        Icon = Helper.IsDark ? "infowhite.png" : "info.png",
                        Text = Strings.Edit_Tag,
                        Click = async () =>
                        {
                            await ShowEditTag(songs);
                        }
                    };

                    items.Add(editTag);
                }
            }

            return Task.FromResult(items);
        }

        /// <summary>
        /// Each of the three entries appears when at least one song differs from its target rating.
        /// For a selection rated [Like, NotRated], Like shows because of the second song, Dislike
        /// shows because of both, and Not rated shows because of the first.
        /// </summary>
        Task<List<MenuFlyoutItem>> GetRatingMenuItems(IList<SongF> songs)
        {
            var items = new List<MenuFlyoutItem>();

            bool singular = songs.Count == 1;

            if (songs.Any(s => s.Rating != LikeFilter.Like))
            {
                var like = new MenuFlyoutItem
                {
                    Icon = Shapes.Like(true, Helper.IsDark),
                    Text = singular ? Strings.Like_this_song : String.Format(Strings.Like__0__songs, songs.Count),
                    Click = async () =>
                    {
                        foreach (var song in songs)
                        {
                            song.Rating = LikeFilter.Like;

                            // If the song being rated is the current song and the playback
                            // controller is waiting for a rating, RatingResult is written before
                            // Set. Whatever resumes on the signal then reads the new value.
                            if (song == CurrentSong && PlaybackController.Instance.WaitForRating != null)
                            {
                                PlaybackController.Instance.RatingResult = LikeFilter.Like;
                                PlaybackController.Instance.WaitForRating?.Set();
                            }

                            // Only while the list's like filter is something other than All, each
                            // re-rated song is removed from and added back to the list one after
                            // another, awaiting each step, so its entry is rebuilt under the new
                            // rating.
                            if (Songs.Filter.LikeFilter != LikeFilter.All)
                            {
                                await Songs.RemoveSong(song);
                                await Songs.AddSong(song);
                            }
                        }

                        // The like box and selection are refreshed once, after every song is
                        // updated, and a single save then stores all rating changes together.
                        RefreshLikeBox();

                        await RefreshSelection();

                        await PlaybackController.Instance.Save();
                    },
                };

                items.Add(like);
            }

            // Shown unless every selected song is already disliked; the handler follows the same
            // steps as the like entry, with Dislike as the value.
            if (songs.Any(s => s.Rating != LikeFilter.Dislike))
            {
                var dislike = new MenuFlyoutItem
                {
                    Icon = Shapes.Dislike(true, Helper.IsDark),
                    Text = singular ? Strings.Dislike_this_song : String.Format(Strings.Dislike__0__songs, songs.Count),
                    Click = async () =>
                    {
                        foreach (var song in songs)
                        {
                            song.Rating = LikeFilter.Dislike;

                            if (song == CurrentSong && PlaybackController.Instance.WaitForRating != null)
                            {
                                PlaybackController.Instance.RatingResult = LikeFilter.Dislike;
                                PlaybackController.Instance.WaitForRating?.Set();
                            }

                            if (Songs.Filter.LikeFilter != LikeFilter.All)
                            {
                                await Songs.RemoveSong(song);
                                await Songs.AddSong(song);
                            }
                        }

                        RefreshLikeBox();

                        await RefreshSelection();

                        await PlaybackController.Instance.Save();
                    },
                };

                items.Add(dislike);
            }

            // Shown when at least one song has a real rating; songs rated All or NotRated count as
            // unrated for this check.
            if (songs.Any(s => s.Rating != LikeFilter.All && s.Rating != LikeFilter.NotRated))
            {
                var notRated = new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "unratedwhite.png" : "unrated.png",
                    Text = singular ? Strings.Set_this_song_as_not_rated : string.Format(Strings.Set__0__songs_as_not_rated, songs.Count),
                    Click = async () =>
                    {
                        foreach (var song in songs)
                        {
                            // Unrating follows the same sequence: it updates the song, signals a
                            // waiting controller, re-inserts the song under a rating filter, then
                            // refreshes and saves once.
                            song.Rating = LikeFilter.NotRated;

                            if (song == CurrentSong && PlaybackController.Instance.WaitForRating != null)
                            {
                                PlaybackController.Instance.RatingResult = LikeFilter.NotRated;
                                PlaybackController.Instance.WaitForRating?.Set();
                            }

                            if (Songs.Filter.LikeFilter != LikeFilter.All)
                            {
                                await Songs.RemoveSong(song);
                                await Songs.AddSong(song);
                            }
                        }

                        RefreshLikeBox();

                        await RefreshSelection();

                        await PlaybackController.Instance.Save();
                    },
                };

                items.Add(notRated);
            }

            return Task.FromResult(items);
        }
    }
}
