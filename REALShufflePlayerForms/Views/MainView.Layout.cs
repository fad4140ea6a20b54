/*
 * Keeps the main view's controls in step with state: top and bottom bar heights, which top-bar
 * buttons fit, icons for favourite, like, shuffle, play, cast and filter, grid columns, grouping,
 * sort arrows, and the selected row. Size changes flow from OnSizeAllocated into SizeChange, which
 * switches between compact and desktop mode, then RefreshMaxHeights (writes Context.TopBarHeight)
 * and RefreshDynamicTopBar (reads it), in that order. Several refreshes do nothing while _hidden
 * is set and instead raise a matching dirty flag. The _dynamicHidden* flags carry the top bar's
 * overflow decisions into RefreshLayout, and TopOverflowBox_OnClicked offers the hidden buttons in
 * an action sheet.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reactive;
using System.Timers;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PCLExt.FileStorage;
using Plugin.MediaManager;
using Plugin.MediaManager.Abstractions.Enums;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MenuFlyoutItem = REALShufflePlayer.Forms.Models.MenuFlyoutItem;
using Song = REALShufflePlayer.Shared.Models.Song;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        internal async Task RefreshFavoriteBox()
        {
            // While the view is hidden the box is left as is and _favoriteDirty records that it is
            // out of date.
            if (_hidden)
            {
                _favoriteDirty = true;
                return;
            }
            _favoriteDirty = false;

            MainViewModel context = Context;
            SongListF favoriteList = Favorites;
            Button favoriteBox = FavoriteBox;
            if (context != null && favoriteList != null && favoriteBox != null)
            {
                // In desktop mode the box toggles favourite membership of the current song, so it
                // shows a filled or empty heart. In compact mode it becomes an edit button.
                // ClassId carries the localized text of the action the box will perform.
                if (context.DesktopMode)
                {
                    if (CurrentSong != null && await favoriteList.ContainsAsync(CurrentSong))
                    {
                        favoriteBox.ImageSource = Shapes.Heart(true);
                        favoriteBox.ClassId = Strings.RemoveFromFavorites;
                    }
                    else
                    {
                        favoriteBox.ImageSource = Shapes.Heart(false);
                        favoriteBox.ClassId = Strings.AddToFavorites;
                    }
                }
                else
                {
                    favoriteBox.ImageSource = "pencil.png";
                    favoriteBox.ClassId = Strings.ModifyTrackOrSelection;
                }
            }
        }

        internal void RefreshLikeBox()
        {
            Button dislikeBox = DislikeBox;
            Button likeBox = LikeBox;
            // Unlike the other refreshes, missing like or dislike buttons also count as a reason
            // to defer, so the flag stays set until both exist.
            if (_hidden || dislikeBox == null || likeBox == null)
            {
                _likeboxDirty = true;
                return;
            }
            _likeboxDirty = false;

            SongF song = CurrentSong;
            if (song != null)
            {
                // Each button gets a light and a dark theme image. The first argument marks
                // whether the current rating matches the button; the second differs between the
                // two theme variants.
                dislikeBox.SetOnAppTheme<FileImageSource>(Button.ImageSourceProperty, Shapes.Dislike(song.Rating == LikeFilter.Dislike, false), Shapes.Dislike(song.Rating == LikeFilter.Dislike, true));
                likeBox.SetOnAppTheme<FileImageSource>(Button.ImageSourceProperty, Shapes.Like(song.Rating == LikeFilter.Like, false), Shapes.Like(song.Rating == LikeFilter.Like, true));
                dislikeBox.IsVisible = true;
                likeBox.IsVisible = true;
            }
            else
            {
                // With no current song there is nothing to rate, so both buttons are hidden rather
                // than shown in a neutral state.
                dislikeBox.IsVisible = false;
                likeBox.IsVisible = false;
            }
        }

        private void RefreshCastbox()
        {
            CastBox.ImageSource = Shapes.Cast(_isCasting);
        }

        private void RefreshFilterBox()
        {
            FilterBox.ImageSource = Shapes.Filter(Songs.IsFiltered());
        }

        private void RefreshColors()
        {
            // The accent colour is copied from settings only when both a context and a settings
            // colour exist; otherwise the previous Helper colours are kept. The dark accent is a
            // darker shade of the same colour.
            if (Context != null)
            {
                if (Settings?.AccentColor != null)
                {
                    Helper.AccentColor = Settings.AccentColor.AsColor();
                    Helper.AccentColorDark = Settings.AccentColor.AsColor().Darker();
                }
            }
            Helper.ApplyTheme();
            if (SongsListView != null)
            {
                // Assigning a new GridStyle makes the song grid pick up the theme just applied.
                SongsListView.GridStyle = new GridStyle();
            }
            if (Context != null)
            {
                // The status bar uses a shade darker than whichever accent matches the current
                // theme.
                PlatformService?.SetStatusColor(Helper.IsDark
                    ? Helper.AccentColorDark.Darker()
                    : Helper.AccentColor.Darker());
                SetValue(NavigationPage.BarBackgroundColorProperty, Color.Black);
                SetValue(NavigationPage.BarTextColorProperty, Color.White);
                
                if (Context.Playlists != null)
                {
                    // Iterates over an array copy of the playlists and pushes the dark-mode flag
                    // into each one.
                    foreach (var songList in Context.Playlists.ToArray())
                    {
                        songList.DarkMode = Helper.IsDark;
                    }
                }
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Layout can call this repeatedly with the same size; SizeChange runs only when width
            // or height actually changed.
            if (_width != width || _height != height)
            {
                _width = width;
                _height = height;
                SizeChange();
            }
        }

        internal async void SizeChange()
        {
            // Before the first real layout, Bounds is near zero and no size-dependent work is
            // done.
            if (Bounds.Width < 10)
                return;

            if (PlatformService != null)
            {
                ContainerGrid.Padding = PlatformService.FullAreaPadding();
                TopGrid.Padding = PlatformService.TopAreaPadding();
                BottomAccentGrid.Padding = PlatformService.BottomAreaPadding();
            }

            // Mode changes happen only on transitions: the desktop-mode block runs once when
            // crossing the 600 width threshold, not on every resize. Move and trash buttons and
            // their columns collapse in compact mode. The favourite box is refreshed because its
            // role depends on DesktopMode.
            if (IsCompact())
            {
                ShowHideAlbumArt(false);
                if (Context.DesktopMode)
                {
                    Context.DesktopMode = false;
                    MoveBox.IsVisible = false;
                    MoveColumn.Width = 0;
                    TrashBox.IsVisible = false;
                    TrashColumn.Width = 0;
                    await RefreshFavoriteBox();
                    await HideExtraAlbumArt();
                }
            }
            else
            {
                if (!Context.DesktopMode)
                {
                    Context.DesktopMode = true;
                    MoveBox.IsVisible = true;
                    MoveColumn.Width = GridLength.Auto;
                    TrashBox.IsVisible = true;
                    TrashColumn.Width = GridLength.Auto;
                    await RefreshFavoriteBox();
                }
                // In desktop mode the album image is set on every size change, not only on the
                // transition.
                await SetAlbumImage(CurrentSong);
            }

            // The playlist dropdown spans the view width less 50, for example 750 for an 800 wide
            // view.
            PlaylistBox.DropDownWidth = (int)(Bounds.Width - 50);
            // Heights must be computed first, because RefreshDynamicTopBar uses
            // Context.TopBarHeight to decide how many buttons fit.
            RefreshMaxHeights();
            RefreshDynamicTopBar();
        }

        /// <summary>
        /// Album art width follows BottomGridLength when shown and is zero when hidden;
        /// RefreshMaxHeights subtracts this width only while AlbumArtVisible is true.
        /// </summary>
        private void ShowHideAlbumArt(bool show)
        {
            if (Context != null && AlbumBorder != null)
            {
                if (show)
                {
                    Context.AlbumArtVisible = true;
                    Context.AlbumWidthGridLength = Context.BottomGridLength;
                    AlbumBorder.IsVisible = true;
                }
                else
                {
                    Context.AlbumArtVisible = false;
                    Context.AlbumWidthGridLength = new GridLength(0);
                    AlbumBorder.IsVisible = false;
                }
            }
        }

        private void RefreshMaxHeights(bool updateLayout = false)
        {
            if (Bounds.Width < 10 || Context == null || BottomAccentGrid == null)
            {
                return;
            }

            // The divisor is the number of bottom-bar icon slots: 10 on Android in desktop mode, 8
            // on Android in compact mode, 9 and 7 for the same modes elsewhere.
            int offset = 10;
            if (!Context.DesktopMode)
            {
                offset -= 2;
            }
            if (!Context.IsAndroid)
            {
                offset -= 1;
            }

            double albumWidth = Context.AlbumArtVisible ? Context.AlbumWidthGridLength.Value : 0; 
            // Example: width 400, compact Android (divisor 8), no album art gives (400 - 25) / 8 =
            // 46.875. With BottomAccentGrid 70 high the height limit is 65, so the smaller value
            // 46.875 is used and it already lies within 45 to 60.
            double bottomMaxWidth = (Bounds.Width - (25 + albumWidth)) / offset;
            double bottomMaxHeight = BottomAccentGrid.Height - 5;
            double bottomHeight = bottomMaxHeight < bottomMaxWidth ? bottomMaxHeight : bottomMaxWidth;

            // Eight top-bar icon slots, one fewer for each optional button that does not apply.
            int iconOffset = 8;
            if (!ShouldShowChannelBox())
            {
                iconOffset--;
            }
            if (!ShouldShowSaveBox())
            {
                iconOffset--;
            }
            if (!ShouldShowExportBox())
            {
                iconOffset--;
            }
            if (!ShouldShowRefreshBox())
            {
                iconOffset--;
            }
            // Example: width 400 with all four optional buttons inapplicable gives (400 - 240) / 4
            // = 40, below the compact limit of 60, then raised to the minimum 45.
            double topMaxWidth = (Bounds.Width - 240) / iconOffset;
            double topMaxHeight = IsCompact() ? 60 : 50;
            double topHeight = topMaxHeight < topMaxWidth ? topMaxHeight : topMaxWidth;
            // Final heights are clamped: the top bar to 45 to 75 and the bottom bar to 45 to 60.
            if (topHeight > 75)
            {
                topHeight = 75;
            }
            if (topHeight < 45)
            {
                topHeight = 45;
            }
            if (bottomHeight > 60)
            {
                bottomHeight = 60;
            }
            if (bottomHeight < 45)
            {
                bottomHeight = 45;
            }

            Context.TopBarHeight = topHeight;
            Context.BottomBarHeight = bottomHeight;
        }

        private void RefreshDynamicTopBar()
        {
            MainViewModel context = Context;
            if (context == null || Bounds.Width < 10) return;

            // Candidates are listed in the order they are hidden when space runs out: the channel
            // box first, edit box last. Optional buttons are included only when they apply, so an
            // inapplicable button never counts as overflowed.
            List<View> views = new List<View>();
            if (ShouldShowChannelBox())
            {
                views.Add(ChannelBox);
            }
            views.Add(SettingsBox);
            if (ShouldShowSaveBox())
            {
                views.Add(SaveBox);
            }
            if (ShouldShowExportBox())
            {
                views.Add(ExportBox);
            }
            if (ShouldShowRefreshBox())
            {
                views.Add(RefreshBox);
            }
            views.Add(SortBox);
            views.Add(EditBox);

            if (TopGrid == null || FilterBox == null) return;
            // 240 is reserved for the rest of the top bar, matching the reserve in
            // RefreshMaxHeights.
            double spaceAvailable = TopGrid.Width - FilterBox.Width - 240;
            // rest is how far the full set of buttons exceeds the space; negative means spare
            // room.
            double rest = (views.Count * context.TopBarHeight) - spaceAvailable;
            bool hit = false;
            // Hides buttons from the front until rest drops below zero. The first hidden button
            // gives its width back, reserving a slot for the overflow button. Example: height 50,
            // five buttons, 180 space: rest 70; first stays 70, second 20, third -30, so three are
            // hidden and two buttons plus the overflow button fill 150.
            foreach (View view in views)
            {
                if (view != null)
                {
                    if (rest < 0)
                    {
                        break;
                    }
                    rest -= context.TopBarHeight;
                    if (!hit)
                    {
                        hit = true;
                        rest += context.TopBarHeight;
                    }
                    if (view == ChannelBox)
                    {
                        _dynamicHiddenChannelBox = true;
                    }
                    if (view == SaveBox)
                    {
                        _dynamicHiddenSaveBox = true;
                    }
                    if (view == ExportBox)
                    {
                        _dynamicHiddenExportBox = true;
                    }
                    if (view == RefreshBox)
                    {
                        _dynamicHiddenRefreshBox = true;
                    }
                    view.IsVisible = false;
                }
            }
            // The second pass walks from the end and re-shows buttons only while at least one
            // button width plus 20 is spare, so a width near the limit does not toggle buttons
            // back and forth. Buttons that were already visible leave rest unchanged.
            views.Reverse();
            foreach (View view in views)
            {
                if (view != null)
                {
                    if (rest > -1 * (context.TopBarHeight + 20))
                    {
                        break;
                    }
                    bool old = view.IsVisible;
                    if (view == ChannelBox)
                    {
                        _dynamicHiddenChannelBox = false;
                        // A restored optional button clears its dynamic flag and takes its
                        // visibility from its rule again.
                        view.IsVisible = ShouldShowChannelBox();
                    }
                    else if (view == SaveBox)
                    {
                        _dynamicHiddenSaveBox = false;
                        view.IsVisible = ShouldShowSaveBox();
                    }
                    else if (view == ExportBox)
                    {
                        _dynamicHiddenExportBox = false;
                        view.IsVisible = ShouldShowExportBox();
                    }
                    else if (view == RefreshBox)
                    {
                        _dynamicHiddenRefreshBox = false;
                        view.IsVisible = ShouldShowRefreshBox();
                    }
                    else
                    {
                        view.IsVisible = true;
                    }
                    if (!old && view.IsVisible)
                    {
                        rest += context.TopBarHeight;
                    }
                }
            }

            // The overflow button appears whenever any listed button ended up hidden.
            bool overflow = views.Any(b => b != null && !b.IsVisible);
            if (TopOverflowBox != null)
            {
                TopOverflowBox.IsVisible = overflow;
            }
        }

        private bool ShouldShowChannelBox()
        {
            // Compares against one fixed playlist id; any other or missing id hides the channel
            // box.
            return Songs?.YoutubePlaylistId != null && Songs.YoutubePlaylistId == "UUO0DFHx5ckq5iqsmAkYvZvw";
        }

        private bool ShouldShowSaveBox()
        {
            // The save box is offered only for the playlist whose file name is
            // "tmp.jrsp".
            return Context?.SelectedPlaylist != null && Context.SelectedPlaylist.Filename == "tmp.jrsp";
        }

        private bool ShouldShowExportBox()
        {
            // Export is offered only on Android and not for date-mode playlists.
            return Context?.SelectedPlaylist != null && Context.IsAndroid && Context.SelectedPlaylist.Type != SongListType.DateMode;
        }

        private bool ShouldShowRefreshBox()
        {
            return Context?.Songs != null && Context.Songs.IsRefreshable();
        }
        
        internal void RefreshLayout()
        {
            // Deferred while hidden; _layoutDirty records the pending refresh.
            if (_hidden)
            {
                _layoutDirty = true;
                return;
            }
            _layoutDirty = false;

            SettingsF settings = Settings;
            
            if (settings == null)
            {
                return;
            }

            // Optional buttons need both their rule and no pending dynamic hide, so a layout
            // refresh does not undo the overflow decision made by RefreshDynamicTopBar.
            if (ChannelBox != null)
            {
                ChannelBox.IsVisible = ShouldShowChannelBox() && !_dynamicHiddenChannelBox;
            }
            if (SaveBox != null)
            {
                SaveBox.IsVisible = ShouldShowSaveBox() && !_dynamicHiddenSaveBox;
            }
            if (ExportBox != null)
            {
                ExportBox.IsVisible = ShouldShowExportBox() && !_dynamicHiddenExportBox;
            }
            if (RefreshBox != null)
            {
                RefreshBox.IsVisible = ShouldShowRefreshBox() && !_dynamicHiddenRefreshBox;
            }
            RefreshTooltips();
            
            RefreshFilterBox();
            RefreshSortingArrow();

            if (ShuffleBox != null)
            {
                ShuffleBox.ImageSource = Shapes.Shuffle(settings.Shuffle);
            }
            // Smart shuffle is only meaningful with shuffle on, so its button is hidden otherwise
            // and its icon is updated only while shown.
            if (settings.Shuffle)
            {
                if (SmartShuffleBox != null)
                {
                    SmartShuffleBox.IsVisible = true;
                    SmartShuffleBox.ImageSource = Shapes.SmartShuffle(settings.SmartShuffle);
                }
            } 
            else
            {
                if (SmartShuffleBox != null)
                {
                    SmartShuffleBox.IsVisible = false;
                }
            }

            if (ProgressRow != null)
            {
                // The progress row collapses to zero height unless the context asks for progress.
                ProgressRow.Height = Context != null && Context.ShowProgress ? GridLength.Auto : new GridLength(0);
            }

            // Same order as in SizeChange: heights before the top-bar fit.
            RefreshMaxHeights();
            RefreshDynamicTopBar();

            try
            {
                // Grid columns are addressed by position: 3 artist, 5 album, 6 bitrate, 7 date, 8
                // path. A failure here, such as a grid with fewer columns, is reported and the
                // rest of the refresh still runs.
                if (SongsListView != null)
                {
                    SongsListView.Columns[3].IsHidden = settings.ArtistHidden;
                    SongsListView.Columns[5].IsHidden = settings.AlbumHidden;
                    SongsListView.Columns[6].IsHidden = settings.BitrateHidden;
                    SongsListView.Columns[7].IsHidden = settings.DateHidden;
                    SongsListView.Columns[8].IsHidden = settings.PathHidden;
                }
            }
            catch (Exception e)
            {
                DebugHelper.Report(e, "");
            }
            
            // Started without awaiting, so the layout refresh returns before the selection is
            // applied.
            RefreshSelection();
            RefreshCastbox();
        }

        internal async Task RefreshSelection()
        {
            if (_hidden)
            {
                _selectionDirty = true;
                return;
            }
            _selectionDirty = false;

            // While editing, the grid selection belongs to the user's multi-select and is not
            // replaced by the current song.
            if (Context != null && !Context.IsEditing)
            {
                if (CurrentSong != null)
                {
                    await SelectSong(CurrentSong);
                }
                else
                {
                    ClearSelection();
                }
            }
        }

        #region UI functions

        /// <summary>
        /// Lists each top-bar button that is not visible, so every action stays reachable. Optional
        /// buttons are listed only when their rule applies, which separates overflowed buttons from
        /// ones that simply do not apply. Icons switch between light and dark variants with the
        /// theme.
        /// </summary>
        private void TopOverflowBox_OnClicked(object sender, EventArgs e)
        {
            ActionSheetConfig config = new ActionSheetConfig();
            config.SetCancel(Strings.Cancel);
            if (!ChannelBox.IsVisible && ShouldShowChannelBox())
            {
                config.Add(new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "youtubewhite.png" : "youtube.png",
                    Text = Strings.ChannelBox_ToolTipService_ToolTip,
                    Click = OnChannelBoxClicked
                });
            }
            if (!SaveBox.IsVisible && ShouldShowSaveBox())
            {
                config.Add(new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "save.png" : "saveblack.png",
                    Text = Strings.SaveBox_ToolTipService_ToolTip,
                    Click = OnSaveBoxClicked
                });
            }
            if (!ExportBox.IsVisible && ShouldShowExportBox())
            {
                config.Add(new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "export.png" : "exportblack.png",
                    Text = Strings.ExportBox_ToolTipService_ToolTip,
                    Click = OnExportBoxClicked
                });
            }
            if (!SortBox.IsVisible)
            {
                config.Add(new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "sort.png" : "sortblack.png",
                    Text = Strings.SortBox_ToolTipService_ToolTip,
                    Click = OnSortBoxClicked
                });
            }
            if (!EditBox.IsVisible)
            {
                config.Add(new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "edit.png" : "editblack.png",
                    Text = Strings.EditBox_ToolTipService_ToolTip,
                    Click = OnEditBoxClicked
                });
            }
            if (!RefreshBox.IsVisible && ShouldShowRefreshBox())
            {
                config.Add(new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "refresh.png" : "refreshblack.png",
                    Text = Strings.RefreshSongsButton_Content,
                    Click = OnRefreshBoxClicked
                });
            }
            if (!SettingsBox.IsVisible)
            {
                config.Add(new MenuFlyoutItem
                {
                    Icon = Helper.IsDark ? "settings.png" : "settingsblack.png",
                    Text = Strings.SettingsBox_ToolTipService_ToolTip,
                    Click = OnSettingsBoxClicked
                });
            }
            
            UserDialogs.Instance.ActionSheet(config);
        }

        private void SongsListView_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // In editing mode the grid selection is mirrored into each song's Selection property;
            // outside editing, selection changes are not recorded on the songs.
            if (Context.IsEditing)
            {
                foreach (var song in e.AddedItems)
                {
                    ((SongF) song).Selection = Selection.Selected;
                }
                foreach (var song in e.RemovedItems)
                {
                    ((SongF) song).Selection = Selection.Unselected;
                }
            }
            
        }

        /// <summary>
        /// Grouping uses the MappedPlayed column. Adding only when no description exists and
        /// clearing only when some exist makes repeated calls harmless.
        /// </summary>
        private void RefreshGroups(bool group)
        {
            if (SongsListView?.GroupColumnDescriptions != null)
            {
                if (group)
                {
                    if (!SongsListView.GroupColumnDescriptions.Any())
                    {
                        SongsListView.GroupColumnDescriptions.Add(new GroupColumnDescription {ColumnName = "MappedPlayed"});
                    }
                }
                else
                {
                    if (SongsListView.GroupColumnDescriptions.Any())
                    {
                        SongsListView.GroupColumnDescriptions.Clear();
                    }
                }
            }
        }
        
        private void RefreshSortingArrow()
        {
            // Each column header image marks whether that column is the active sort key and
            // carries the shared invert flag, so exactly the active column shows a direction.
            if (_dataTemplateGenerator != null)
            {
                _dataTemplateGenerator.TitleImage = Shapes.Title(Songs.SortingMode == SortingMode.Title, Songs.InvertSorting);
                _dataTemplateGenerator.ArtistImage = Shapes.Artist(Songs.SortingMode == SortingMode.Artist, Songs.InvertSorting);
                _dataTemplateGenerator.DurationImage = Shapes.Duration(Songs.SortingMode == SortingMode.Duration, Songs.InvertSorting);
                _dataTemplateGenerator.AlbumImage = Shapes.Album(Songs.SortingMode == SortingMode.Album, Songs.InvertSorting);
                _dataTemplateGenerator.BitrateImage = Shapes.Bitrate(Songs.SortingMode == SortingMode.Bitrate, Songs.InvertSorting);
                _dataTemplateGenerator.DateImage = Shapes.Date(Songs.SortingMode == SortingMode.Date, Songs.InvertSorting);
                _dataTemplateGenerator.PathImage = Shapes.Link(Songs.SortingMode == SortingMode.Path, Songs.InvertSorting);
            }
        }

        /// <summary>
        /// A status passed by the caller is used as is; otherwise the current player is asked for
        /// it.
        /// </summary>
        internal async Task UpdateTransportControls(MediaPlayerStatus? currentState = null)
        {
            try
            {
                if (_hidden)
                {
                    _transportControlsDirty = true;
                    return;
                }
                _transportControlsDirty = false;

                if (PlayBox == null)
                {
                    return;
                }
                var status = currentState ?? await CurrentPlayer.GetStatus();
                switch (status)
                {
                    // Buffering and loading count as playing, so the button offers pause while a
                    // track is starting.
                    case MediaPlayerStatus.Buffering:
                    case MediaPlayerStatus.Loading:
                    case MediaPlayerStatus.Playing:
                        PlayBox.ImageSource = "pause.png";
                        break;
                    default:
                        PlayBox.ImageSource = "play.png";
                        break;
                }

                // In hot-not mode while a rating is awaited, previous and next become dislike and
                // like and play becomes replay, overriding the icon chosen above.
                if (PlaybackController.Instance.IsHotNotModeEnabled() && PlaybackController.Instance.WaitForRating != null)
                {
                    PreviousBox.ImageSource = Shapes.Dislike(false, true);
                    PlayBox.ImageSource = "replay.png";
                    NextBox.ImageSource = Shapes.Like(false, true);
                }
                else
                {
                    PreviousBox.ImageSource = "previous.png";
                    NextBox.ImageSource = "next.png";
                }
            }
            catch (Exception e)
            {
                DebugHelper.Report(e, "");
                // On failure the controls are flagged dirty so they are treated as still out of
                // date.
                _transportControlsDirty = true;
            }
        }

        private async Task SelectSong(Song song)
        {
            try
            {
                // The grid holds the displayed song objects, so the song is found again by
                // UniqueId. If it is not displayed, SelectedItem becomes null and no scrolling
                // happens.
                Song displayedSong = (await PlaybackController.Instance.GetDisplayedSongs(true, true, false)).FirstOrDefault(s => s.UniqueId == song.UniqueId);
                if (SongsListView != null)
                {
                    SongsListView.SelectedItem = displayedSong;
                    if (SongsListView.SelectedItem != null)
                    {
                        int index = SongsListView.ResolveToRowIndex(SongsListView.SelectedItem);
                        // Scrolls so the selected row sits at the top of the visible area.
                        SongsListView.ScrollToRowIndex(index, true, ScrollToPosition.Start);
                    }
                }
            }
            catch (Exception e)
            {
                DebugHelper.Report(e, "");
            }
        }
        
        #endregion

        private bool IsCompact()
        {
            // Before layout gives a real width, the screen width stands in; either way below 600
            // counts as compact. Example: Bounds width 0 and screen 720 means not compact.
            return Bounds.Width < 10 ? App.ScreenWidth < 600 : Bounds.Width < 600;
        }
    }
}
