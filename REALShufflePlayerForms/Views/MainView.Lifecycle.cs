/*
 * Sets up the song grid, loads saved state, and handles back, sleep and teardown for the main
 * view. InitializeDataGrid and InitializeDataGridView configure sorting, header taps and cell
 * templates. InitializeFavorites and InitializeSettings read JSON from app data, and if a read
 * returns null they create the app data and read once more. InitializeSettings subscribes
 * SettingsOnPropertyChanged, and Unload removes it along with every other control, grid and
 * view-model handler before disposing the grid. The two property-changed handlers turn settings
 * and view-model changes into refresh calls and add or remove overlay views on RootLayout.
 */
using Microsoft.AppCenter.Analytics;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Abstractions.EventArguments;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.MarkupExtensions;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Shared.Extensions;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfRangeSlider.XForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        #region Init

        #region Methods DataGrid

        /// <summary>
        /// Registers one SongComparer for each mapped column, so sorting on that property uses the
        /// matching SortingMode instead of the grid's default comparison. Comparers are added
        /// without clearing, so each call adds another set.
        /// </summary>
        private void InitializeDataGrid()
        {
            // An observable collection lets the grid pick up songs added later without a new
            // ItemsSource being assigned.
            SongsListView.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<SongF>();


            #region Style

            SongsListView.GridStyle = new GridStyle();

            #endregion

            #region Comparer

            // PropertyName must match a column's mapping name exactly. A column with no entry here
            // falls back to the grid's default comparison.
            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedPlayed",
                Comparer = new SongComparer(SortingMode.Recent)
            });

            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedTitle",
                Comparer = new SongComparer(SortingMode.Title)
            });

            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedArtist",
                Comparer = new SongComparer(SortingMode.Artist)
            });

            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedDuration",
                Comparer = new SongComparer(SortingMode.Duration)
            });

            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedAlbum",
                Comparer = new SongComparer(SortingMode.Album)
            });

            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedBitrate",
                Comparer = new SongComparer(SortingMode.Bitrate)
            });

            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedDate",
                Comparer = new SongComparer(SortingMode.Date)
            });

            SongsListView.SortComparers.Add(new Syncfusion.Data.SortComparer
            {
                PropertyName = "MappedPath",
                Comparer = new SongComparer(SortingMode.Path)
            });

            // The default sort is added only when no sort exists, so any sort that is already
            // present is kept. The default is ascending on MappedPlayed, which goes through the
            // Recent comparer registered above.
            if (SongsListView.SortColumnDescriptions.Count == 0)
            {
                SongsListView.SortColumnDescriptions.Add(new SortColumnDescription
                {
                    ColumnName = "MappedPlayed",
                    SortDirection = Syncfusion.Data.ListSortDirection.Ascending
                });
            }

            #endregion
        }

        /// <summary>
        /// Runs its work once, guarded by _initializedDataGrid. Header templates carry a caption,
        /// an image resource name and the SortingMode that the generator's TappedHeader event
        /// reports back to OnTappedHeader.
        /// </summary>
        private void InitializeDataGridView()
        {
            // The flag is set before any work, so a repeated call returns at once.
            if (_initializedDataGrid) return;
            _initializedDataGrid = true;

            // The generator is kept in a field so Unload can DeInit it and drop the TappedHeader
            // subscription.
            _dataTemplateGenerator = new DataTemplateGenerator();
            _dataTemplateGenerator.TappedHeader += OnTappedHeader;

            if (SongsListView?.Columns != null)
            {
                //Just hardcoded... #yolo
                SongsListView.Columns[2].HeaderTemplate = _dataTemplateGenerator.CreateHeaderDataTemplate(Strings.Title_Text, "TitleImage", SortingMode.Title);
                // Column positions are fixed: 2 Title, 3 Artist, 4 Duration, 5 Album, 6 Bitrate, 7
                // Date, 8 Path. Column 1 shows the selection image. Reordering columns in the
                // layout means changing every index here and in the cell templates below.
                SongsListView.Columns[3].HeaderTemplate = _dataTemplateGenerator.CreateHeaderDataTemplate(Strings.Artist_Text, "ArtistImage", SortingMode.Artist);
                // Each header passes its SortingMode to the template, so a tap on the Duration
                // header sorts by SortingMode.Duration.
                SongsListView.Columns[4].HeaderTemplate = _dataTemplateGenerator.CreateHeaderDataTemplate(Strings.Duration_Text, "DurationImage", SortingMode.Duration);
                SongsListView.Columns[5].HeaderTemplate = _dataTemplateGenerator.CreateHeaderDataTemplate(Strings.Album_Text, "AlbumImage", SortingMode.Album);
                SongsListView.Columns[6].HeaderTemplate = _dataTemplateGenerator.CreateHeaderDataTemplate(Strings.Bitrate_Text, "BitrateImage", SortingMode.Bitrate);
                SongsListView.Columns[7].HeaderTemplate = _dataTemplateGenerator.CreateHeaderDataTemplate(Strings.Date_Text, "DateImage", SortingMode.Date);
                SongsListView.Columns[8].HeaderTemplate = _dataTemplateGenerator.CreateHeaderDataTemplate(Strings.Path_Text, "PathImage", SortingMode.Path);

                ((GridTemplateColumn)SongsListView.Columns[2]).CellTemplate = DataTemplateGenerator.CreateCellDataTemplate("Title", TextAlignment.Start, null);
                ((GridTemplateColumn)SongsListView.Columns[3]).CellTemplate = DataTemplateGenerator.CreateCellDataTemplate("DisplayArtist", TextAlignment.Start, null);
                ((GridTemplateColumn)SongsListView.Columns[4]).CellTemplate = DataTemplateGenerator.CreateCellDataTemplate("Duration", TextAlignment.Center, _timeConverter);
                ((GridTemplateColumn)SongsListView.Columns[5]).CellTemplate = DataTemplateGenerator.CreateCellDataTemplate("DisplayAlbum", TextAlignment.Start, null);
                ((GridTemplateColumn)SongsListView.Columns[6]).CellTemplate = DataTemplateGenerator.CreateCellDataTemplate("Bitrate", TextAlignment.Center, null);
                ((GridTemplateColumn)SongsListView.Columns[7]).CellTemplate = DataTemplateGenerator.CreateCellDataTemplate("Date", TextAlignment.Center, _dateConverter);
                ((GridTemplateColumn)SongsListView.Columns[8]).CellTemplate = DataTemplateGenerator.CreateCellDataTemplate("Path", TextAlignment.Start, null);

                // Column 1 shows an image picked from the song's Selection value.
                // ContextOnPropertyChanged hides or shows this column when IsEditing changes.
                SongsListView.Columns[1].DisplayBinding = new Binding { Path = "Selection", Converter = new SelectedToImageConverter() };
            }
            else
            {
                // When Columns is not available yet, the flag is reset so a later call runs the
                // setup again.
                _initializedDataGrid = false;
            }
        }

        /// <summary>
        /// This is async void because it is an event handler. The mode comes from the tapped
        /// header's template, and true is passed to Sort as it is.
        /// </summary>
        private async void OnTappedHeader(object sender, SortingMode mode)
        {
            await Sort(mode, true);
        }
        #endregion

        #region Load Settings / Favorites

        /// <summary>
        /// Does nothing without a Context. The read runs on a pool thread through Task.Run. If the
        /// second read still returns null, Favorites is set to null.
        /// </summary>
        private async Task InitializeFavorites()
        {
            if (Context == null) return;
            // Favorites is assigned only after the read finishes, so bindings see one change
            // rather than a partly loaded list.
            Context.Favorites = await Task.Run(async () =>
            {
                var data = await FileSystemHelper.ReadJsonFromAppData<SongListF>("favorites.jrsp");
                if (data == null)
                {
                    await CreateAppDataIfNeeded();
                    data = await FileSystemHelper.ReadJsonFromAppData<SongListF>("favorites.jrsp");
                }
                return data;
            });
        }

        /// <summary>
        /// Loads settings only when none are set, then raises a change for Settings on Context so
        /// bindings read them again. It throws if settings are still missing. Otherwise it
        /// subscribes to changes and applies theme, colors, platform options and swiping once,
        /// because the handler reacts only to later changes.
        /// </summary>
        private async Task InitializeSettings()
        {
            SettingsF localSettings;
            if (Settings == null)
            {
                // The loaded value is written to PlaybackController.Instance.Settings. The null
                // check on localSettings below is what catches a load that still produced nothing.
                PlaybackController.Instance.Settings = await Task.Run(async () => {
                    var data = await FileSystemHelper.ReadJsonFromAppData<SettingsF>("config.json");
                    if (data == null)
                    {
                        await CreateAppDataIfNeeded();
                        data = await FileSystemHelper.ReadJsonFromAppData<SettingsF>("config.json");
                    }
                    return data;
                });
            }
            // This notification is raised even when settings were already loaded, so bound
            // controls always read the current value.
            Context?.OnPropertyChanged(nameof(Settings));
            RefreshSmoothTransition();

            localSettings = Settings;
            if (localSettings == null)
            {
                // Throwing here stops setup before the handler is subscribed or the theme is
                // applied.
                throw new System.Exception("Couldn't initialize settings!");
            }

            // Each call adds one more subscription, so calling this twice makes every change run
            // the handler twice. Unload removes one subscription.
            localSettings.PropertyChanged += SettingsOnPropertyChanged;

            Helper.SetUserTheme(localSettings.AppTheme);
            RefreshColors();

            // Settings store the lockscreen art as hidden, while the platform call takes it as
            // shown, so the flag is negated. SettingsOnPropertyChanged makes the same call.
            PlatformService?.SetPlatformSpecificPlayerSettings(!localSettings.LockcreenAlbumArtHidden, localSettings.AutostartHeadset, localSettings.AutostartBluetooth);

            if (SongsListView != null)
            {
                // FastScroll maps to grid swiping, and the FastScroll case in
                // SettingsOnPropertyChanged keeps the two in step.
                SongsListView.AllowSwiping = localSettings.FastScroll;
            }
        }

        #endregion

        /// <summary>
        /// Seeds a YouTube demo playlist once, on every platform except iOS. AddedHew is set and
        /// config.json is written before the playlist file, so a failure while writing the playlist
        /// is not retried on a later start.
        /// </summary>
        private async Task InitializeYouTubeDemoPlaylist()
        {
            if (Device.RuntimePlatform != Device.iOS && !Settings.AddedHew)
            {
                Settings.AddedHew = true;
                // Settings are serialized and written straight to config.json, so the flag
                // persists without going through PlaybackController.
                var data = await SerializationService.SerializeAsync(Settings);
                await FileSystemHelper.WriteToAppData("config.json", data);

                // UnknownString gets the localized fallback text, and YoutubePlaylistId names the
                // remote playlist the list is built from.
                var songList = new SongListF("House Every Weekend (YouTube Demo)")
                {
                    UnknownString = Strings.Unknown,
                    YoutubePlaylistId = "UUO0DFHx5ckq5iqsmAkYvZvw"
                };

                await FileSystemHelper.WritePlaylistToAppData(songList);
            }
        }
        #endregion

        

        #region Application Lifecycle

        /// <summary>
        /// Returns true when the press was handled here, and false so the caller can run its
        /// default back action. An open settings panel is closed and saved first. Otherwise the
        /// newest popup is cancelled. Save is not awaited.
        /// </summary>
        internal bool BackButtonPressed()
        {
            if (Context.SettingsVisible)
            {
                Context.SettingsVisible = false;
                PlaybackController.Instance.Save();
                return true;
            }
            else if (_customPopupCtsStack.Count > 0)
            {
                // Peek leaves the source on the stack and only cancels it.
                _customPopupCtsStack.Peek().Cancel();
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is async void, so the caller does not wait for the save. _hidden and IsBackground
        /// are set first, so they are already true while the save runs.
        /// </summary>
        internal async void OnSleep()
        {
            _hidden = true;

            DebugHelper.Log("Is disappearing!");
            CurrentPlayer.IsBackground = true;
            await PlaybackController.Instance.Save();
        }

        /// <summary>
        /// Detaches every handler this view wired to controls, gesture recognizers, settings, view
        /// model and grid, then disposes the grid and shuts down PlaybackController. An exception
        /// partway through is reported, and the remaining steps in the try block are skipped, but
        /// GC.Collect and the save still run.
        /// </summary>
        internal void Unload()
        {
            try
            {
                DebugHelper.Track("MainPage.Unload()");
                Application.Current.RequestedThemeChanged -= Current_RequestedThemeChanged;

                ChannelBox.Clicked -= ChannelBox_OnClicked;
                FilterBox.Clicked -= FilterBox_OnClicked;
                SaveBox.Clicked -= SaveBox_OnClicked;
                ExportBox.Clicked -= ExportBox_OnClicked;
                SortBox.Clicked -= SortBox_OnClicked;
                EditBox.Clicked -= SortBox_OnClicked;
                SettingsBox.Clicked -= SettingsBox_OnClicked;
                SearchTextBox.Completed -= SearchTextBox_OnCompleted;
                SearchTextBox.TextChanged -= SearchTextBox_TextChanged;

                ResetFilterBox.Clicked -= ResetFilterBox_OnClicked;
                DislikeBox.Clicked -= DislikeBox_OnClicked;
                LikeBox.Clicked -= LikeBox_OnClicked;

                TimeSlider.ValueChanged -= TimeSlider_OnValueChanged;

                AddBox.Clicked -= AddBox_OnClicked;
                FavoriteBox.Clicked -= FavoriteBox_OnClicked;
                MoveBox.Clicked -= MoveBox_OnClicked;
                TrashBox.Clicked -= TrashBox_OnClicked;

                PreviousBox.Clicked -= PreviousBox_OnClicked;
                PlayBox.Clicked -= PlayBox_OnClicked;
                NextBox.Clicked -= NextBox_OnClicked;

                SmartShuffleBox.Clicked -= SmartShuffleBox_OnClicked;
                ShuffleBox.Clicked -= ShuffleBox_OnClicked;
                CastBox.Clicked -= CastBox_OnClicked;

                // All four filter icons share ShowTooltip as their tap handler.
                UnsubscribeGestureRecognizer(SearchFilterImage);
                UnsubscribeGestureRecognizer(LikeFilterImage);
                UnsubscribeGestureRecognizer(DateFilterImage);
                UnsubscribeGestureRecognizer(DurationFilterImage);

                // Tapped is removed before Clear because Clear only takes the recognizers off the
                // view and leaves their handlers attached to the recognizer objects.
                if (AlbumImageView?.GestureRecognizers != null)
                {
                    foreach (var gestureRecognizer in AlbumImageView.GestureRecognizers)
                    {
                        if (gestureRecognizer is TapGestureRecognizer tapGestureRecognizer)
                        {
                            tapGestureRecognizer.Tapped -= OnAlbumArtTapped;
                        }
                    }
                    AlbumImageView.GestureRecognizers.Clear();
                }

                if (RightSidebar?.GestureRecognizers != null)
                {
                    foreach (var gestureRecognizer in RightSidebar.GestureRecognizers)
                    {
                        if (gestureRecognizer is TapGestureRecognizer tapGestureRecognizer)
                        {
                            tapGestureRecognizer.Tapped -= OnSidebarOutsideTapped;
                        }
                    }
                    RightSidebar.GestureRecognizers.Clear();
                }

                // DeInit runs before the field is cleared so the generator can release its own
                // subscriptions.
                _dataTemplateGenerator?.DeInit();
                _dataTemplateGenerator = null;

                // This removes the subscription made in InitializeSettings.
                if (Settings != null)
                {
                    Settings.PropertyChanged -= SettingsOnPropertyChanged;
                }

                // Clearing Parent breaks the view model's reference back to this view. Setting
                // Context to null makes the null checks in other handlers skip their work.
                if (Context != null)
                {
                    Context.PropertyChanged -= ContextOnPropertyChanged;
                    Context.UnregisterEvents();
                    Context.Parent = null;
                    Context = null;
                }

                // Grid events are detached before ItemsSource is cleared, so any events raised
                // while the source is cleared reach no handler here.
                SongsListView.GridLongPressed -= SongsListView_OnLongClicked;
                SongsListView.GridTapped -= SongsListView_OnItemTapped;
                SongsListView.SelectionChanged -= SongsListView_SelectionChanged;
                SongsListView.SortColumnsChanging -= SongsListView_SortColumnsChanging;
                SongsListView.SwipeEnded -= SongsListView_SwipeEnded;
                SongsListView.SwipeStarted -= SongsListView_SwipeStarted;
                SongsListView.Swiping -= SongsListView_Swiping;
                SongsListView.GridViewCreated -= SongsListView_GridViewCreated;
                SongsListView.GridLoaded -= SongsListView_OnGridLoaded;
                SongsListView.ItemsSource = null;

                ScrollSlider.ValueChanging -= ScrollSlider_ValueChanging;
                JumpDownBox.Clicked -= JumpDown_OnClicked;
                JumpUpBox.Clicked -= JumpUp_OnClicked;

                // The grid is removed from its container before Dispose, and the field is set to
                // null so the null checks on SongsListView elsewhere skip it afterwards.
                ContainerGrid.Children.Remove(SongsListView);
                SongsListView.Dispose();
                SongsListView = null;

                // DeInit runs before the final save at the end of this method.
                PlaybackController.Instance.DeInit();

                // Clearing BindingContext and Children drops the bindings and child views that
                // still point at the view model.
                this.BindingContext = null;
                this.Children.Clear();
            }
            catch(Exception ex)
            {
                DebugHelper.Report(ex);
            }

            // The collection runs after the try block, so it happens even when teardown failed.
            // The save is started without being awaited.
            GC.Collect();
            PlaybackController.Instance.Save().Forget();
        }

        /// <summary>
        /// Safe to call with a null image or a null recognizer list.
        /// </summary>
        private void UnsubscribeGestureRecognizer(Image image)
        {
            if (image?.GestureRecognizers != null)
            {
                foreach (var gestureRecognizer in image.GestureRecognizers)
                {
                    if (gestureRecognizer is TapGestureRecognizer tapGestureRecognizer)
                    {
                        // Only TapGestureRecognizer handlers are removed. Clear then removes every
                        // recognizer, whatever its type.
                        tapGestureRecognizer.Tapped -= ShowTooltip;
                    }
                }
                image.GestureRecognizers.Clear();
            }
        }

        /// <summary>
        /// Sends each changed setting to its refresh call. For example, a change to Shuffle while
        /// SmartShuffle is true calls RefreshGroups(true), and with SmartShuffle false it calls
        /// RefreshGroups(false).
        /// </summary>
        private void SettingsOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(SettingsF.SmartShuffle):
                case nameof(SettingsF.Shuffle):
                    {
                        // Grouping depends on both flags together, so a change to either one
                        // recomputes the same condition.
                        RefreshGroups(Settings.SmartShuffle && Settings.Shuffle);
                    }
                    break;

                case nameof(SettingsF.SmoothTransitionOffset):
                case nameof(SettingsF.HotNotMode):
                    {
                        // Offset and HotNotMode both feed the smooth transition, so either change
                        // refreshes it.
                        RefreshSmoothTransition();
                    }
                    break;

                case nameof(SettingsF.FastScroll):
                    if (SongsListView != null)
                    {
                        SongsListView.AllowSwiping = Settings.FastScroll;
                    }
                    break;

                case nameof(SettingsF.AppTheme):
                    Helper.SetUserTheme(Settings.AppTheme);
                    break;

                case nameof(SettingsF.AccentColor):
                    {
                        RefreshColors();
                    }
                    break;

                case nameof(SettingsF.LockcreenAlbumArtHidden):
                case nameof(SettingsF.AutostartHeadset):
                case nameof(SettingsF.AutostartBluetooth):
                    {
                        PlatformService?.SetPlatformSpecificPlayerSettings(!Settings.LockcreenAlbumArtHidden, Settings.AutostartHeadset, Settings.AutostartBluetooth);
                    }
                    break;

                default:
                    // Any other property whose name contains "Hidden" triggers a layout refresh.
                    // LockcreenAlbumArtHidden has its own case above, so it never reaches this
                    // branch.
                    if (e.PropertyName.Contains("Hidden"))
                    {
                        RefreshLayout();
                    }
                    break;
            }
        }

        /// <summary>
        /// Responds to view-model changes. This is async void, so exceptions thrown in the cases
        /// without a try block propagate to the caller's context.
        /// </summary>
        private async void ContextOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(MainViewModel.SelectedPlaylist):
                    await OnPlaylistChanged();
                    break;

                case nameof(MainViewModel.FiltersOpen):
                    // Setup can run before these controls exist, so the case does nothing until
                    // all three are present.
                    if (FilterBox == null || FilterRow == null || FilterContainer == null) break;

                    try
                    {
                        if (Context != null && Context.FiltersOpen)
                        {
                            // An open filter bar always shows the active filter icon and gets a
                            // row height of 50.
                            FilterBox.ImageSource = Shapes.Filter(true);
                            FilterRow.Height = 50;
                            FilterContainer.IsVisible = true;
                        }
                        else
                        {
                            // A closed filter bar shows the active icon only when the song list is
                            // filtered, and its row collapses to 0.
                            FilterBox.ImageSource = Shapes.Filter(Songs != null && Songs.IsFiltered());
                            FilterRow.Height = 0;
                            FilterContainer.IsVisible = false;
                        }
                    }
                    catch(Exception ex)
                    {
                        DebugHelper.Report(ex);
                    }
                    break;

                case nameof(Context.LikeFilter):
                    // A negative SelectedIndex means nothing is selected, so the filter is left
                    // unchanged.
                    if (Songs == null || FilterLikedComboBox.SelectedIndex < 0) break;
                    // The combo index is cast straight to LikeFilter, so the items must stay in
                    // the enum's order. The search, time and duration parts are copied from the
                    // current filter.
                    Songs.SetFilter(new SongFilter(Songs.Filter.SearchString, (LikeFilter)FilterLikedComboBox.SelectedIndex, Songs.Filter.TimeFilter, Songs.Filter.DurationFilter));
                    RefreshFilter();
                    RefreshLayout();
                    await RefreshSelection();
                    break;

                case nameof(Context.TimeFilter):
                    if (Songs == null || FilterNewMusicComboBox.SelectedIndex < 0) break;
                    // Same pattern for TimeFilter. Only the time part changes, and the combo order
                    // must match the enum.
                    Songs.SetFilter(new SongFilter(Songs.Filter.SearchString, Songs.Filter.LikeFilter, (TimeFilter)FilterNewMusicComboBox.SelectedIndex, Songs.Filter.DurationFilter));
                    RefreshFilter();
                    RefreshLayout();
                    await RefreshSelection();
                    break;

                case nameof(Context.DurationFilter):
                    if (Songs == null || FilterDurationComboBox.SelectedIndex < 0) break;
                    // Same pattern for DurationFilter.
                    Songs.SetFilter(new SongFilter(Songs.Filter.SearchString, Songs.Filter.LikeFilter, Songs.Filter.TimeFilter, (DurationFilter)FilterDurationComboBox.SelectedIndex));
                    RefreshFilter();
                    RefreshLayout();
                    await RefreshSelection();
                    break;

                case nameof(Context.IsEditing):
                    if (Songs == null || SongsListView == null) break;
                    if (Context != null && Context.IsEditing)
                    {
                        // Entering edit mode shows the selection column and allows multiple
                        // selection.
                        SongsListView.Columns[1].IsHidden = false;
                        SongsListView.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;
                        foreach (var song in Songs.Songs)
                        {
                            // A song is marked Selected if any selected row has the same UniqueId.
                            // This scans SelectedItems once for each song.
                            var selected = SongsListView.SelectedItems.Any(si => ((Song)si).UniqueId == song.UniqueId);
                            song.Selection = selected ? Selection.Selected : Selection.NotSelected;
                        }
                    }
                    else
                    {
                        // Leaving edit mode hides the column and returns to single selection. The
                        // selection is cleared before the songs are set to None, so no song is
                        // left marked.
                        SongsListView.Columns[1].IsHidden = true;
                        SongsListView.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Single;
                        ClearSelection();
                        await RefreshSelection();
                        foreach (var song in Songs.Songs)
                        {
                            song.Selection = Selection.None;
                        }
                    }
                    break;

                case nameof(Context.SettingsVisible):
                    {
                        // The settings view is created only on the first open. Closing it removes
                        // the view and sets the field to null, so the next open builds a new one.
                        if (Context != null && Context.SettingsVisible && SettingsView == null)
                        {
                            SettingsView = new SettingsView(Context, this);
                            SettingsView.VerticalOptions = LayoutOptions.Fill;
                            SettingsView.HorizontalOptions = LayoutOptions.Fill;
                            RootLayout.Children.Add(SettingsView);
                        }
                        else if (!Context.SettingsVisible && SettingsView != null)
                        {
                            RootLayout.Children.Remove(SettingsView);
                            SettingsView = null;
                        }
                    }
                    break;

                case nameof(Context.ColorWheelVisible):
                    {
                        // The color selector follows the same create-on-open,
                        // remove-and-null-on-close pattern.
                        if (Context.ColorWheelVisible && ColorSelectorView == null)
                        {
                            ColorSelectorView = new ColorSelectorView(Context);
                            ColorSelectorView.VerticalOptions = LayoutOptions.Fill;
                            ColorSelectorView.HorizontalOptions = LayoutOptions.Fill;
                            RootLayout.Children.Add(ColorSelectorView);
                        }
                        else if (!Context.ColorWheelVisible && ColorSelectorView != null)
                        {
                            RootLayout.Children.Remove(ColorSelectorView);
                            ColorSelectorView = null;
                        }
                    }
                    break;

                case nameof(MainViewModel.EditTagVisible):
                    {
                        // The tag editor is not created here. It is added only if EditTagView was
                        // already assigned, and it is set to null on close, so a new instance must
                        // be assigned before the next open shows anything.
                        if (Context.EditTagVisible && EditTagView != null)
                        {
                            EditTagView.VerticalOptions = LayoutOptions.Fill;
                            EditTagView.HorizontalOptions = LayoutOptions.Fill;
                            RootLayout.Children.Add(EditTagView);
                        }
                        else if (!Context.EditTagVisible && EditTagView != null)
                        {
                            RootLayout.Children.Remove(EditTagView);
                            EditTagView = null;
                        }
                    }
                    break;
            }
        }
        #endregion
    }
}
