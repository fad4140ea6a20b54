/*
 * Connects the shared playback controller to the platform media manager and, once a MainViewModel
 * is bound, prepares the app-data folder and then loads settings, the demo playlist, colors, the
 * playlist picker and favorites in that order. Flags set while the view is hidden are read by
 * OnResume, which redraws only the marked parts and, once the app-data work has finished, may
 * start the first-start setup. Setup steps are shown as overlay views through ShowCustomViewPopup,
 * which waits for the bound view model to supply a result. CreateAppDataIfNeeded seeds missing
 * default files and keeps system playlist files matched to those the library sync helper reports.
 */
using Acr.UserDialogs;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.MarkupExtensions;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Forms.ViewModels;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Newtonsoft.Json;
using Plugin.MediaManager;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Security.Cryptography;
using Microsoft.AppCenter.Analytics;
using PCLExt.FileStorage;
using Plugin.Connectivity;
using Syncfusion.XForms.ComboBox;
using System.Text.Json;
using System.Net.Http;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Syncfusion.SfDataGrid.XForms;
using FFImageLoading.Forms;
using System.Web;

namespace REALShufflePlayer.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : Grid
    {
        private readonly ManualResetEvent _migratedSongs = new ManualResetEvent(false);
        /// <summary>
        /// One token source per open overlay popup, pushed when it is shown and popped when it
        /// closes, so nested popups unwind last-in, first-out.
        /// </summary>
        private readonly Stack<CancellationTokenSource> _customPopupCtsStack = new Stack<CancellationTokenSource>();
        private readonly List<SongFilter> _searchFilterQueue = new List<SongFilter>();
        private readonly TimeConverter _timeConverter = new TimeConverter();
        private readonly DateConverter _dateConverter = new DateConverter();
        private readonly ObservableCollection<IRemoteDevice> _castDevices = new ObservableCollection<IRemoteDevice>();
        private AutoResetEvent _waitForComboboxChange;
        private bool _initializedDataGrid;
        /// <summary>
        /// When set, OnResume calls SetAlbumImage with _albumArtDirtySong.
        /// </summary>
        private bool _albumArtDirty;
        private bool _blockTimeSlider;
        private bool _favoriteDirty;
        /// <summary>
        /// Set by CreateAppDataIfNeeded when config.json is missing. OnResume clears it before
        /// awaiting the setup, so a later resume during setup does not start it again.
        /// </summary>
        private bool _firstStart;
        /// <summary>
        /// Starts as a completed task, so OnResume can await it without blocking before a view
        /// model has been bound.
        /// </summary>
        private Task _appDataCreated = Task.CompletedTask;
        private bool _hidden;
        private bool _isProcessingSearch;
        private bool _layoutDirty;
        private bool _likeboxDirty;
        private bool _selectionDirty;
        private bool _transportControlsDirty;
        private bool _dynamicHiddenChannelBox;
        private bool _dynamicHiddenSaveBox;
        private bool _dynamicHiddenExportBox;
        private bool _dynamicHiddenRefreshBox;
        private CancellationTokenSource _updatePlaylistCts;
        private DataTemplateGenerator _dataTemplateGenerator;
        private double _height;
        private double _width;
        private SongF _albumArtDirtySong;
        private SongListMeta _lastSongListMeta;
        private string _deletePlaylist;
        private int _currentExportedSongs;
        private int _totalExportSongs;
        private FFImageLoading.Forms.CachedImage ExtraAlbumImageView;
        private FFImageLoading.Forms.CachedImage ExtraAlbumImageViewBackground;

        internal bool IsHidden => _hidden;
        internal bool IsUpdating { get; set; }
        /// <summary>
        /// Null while no view model is bound, because of the null-conditional access.
        /// </summary>
        internal SongListMeta CurrentPlaylist => Context?.SelectedPlaylist;
        private ColorSelectorView ColorSelectorView { get; set; }
        private EditTagView EditTagView { get; set; }
        private ICastingService CastingService { get; set; }
        private IPlatformService PlatformService { get; set; }

        private IDisposable _castDialog;
        private bool _isCasting;

        /// <summary>
        /// Read from the singleton on each access, so it follows whichever player the controller
        /// currently holds.
        /// </summary>
        private IPlaybackDevice CurrentPlayer =>
            Models.PlaybackController.Instance.CurrentPlayer;

        private MainViewModel Context { get; set; }

        private ObservableCollection<SongListMeta> Playlists => Context?.Playlists;
        private SettingsF Settings => Models.PlaybackController.Instance.Settings;
        private SettingsView SettingsView { get; set; }
        private SongF CurrentSong => Context?.CurrentSong;
        private SongListF Favorites => Context?.Favorites;
        private SongListF Songs => Models.PlaybackController.Instance.Songs;

        public MainView()
        {
            DebugHelper.Track("MainPage Constructor");

            PlatformService = DependencyService.Get<IPlatformService>();

            // The controller is given this view and handed to the media manager before
            // InitializeComponent builds the XAML tree.
            Models.PlaybackController.Instance.Init(this);
            PlatformService.GetMediaManager().PlaybackController = Models.PlaybackController.Instance;
            CurrentPlayer.UpdateCallbacks(Models.PlaybackController.Instance);

            // A light or dark theme switch only recolors the view through RefreshColors.
            Application.Current.RequestedThemeChanged += Current_RequestedThemeChanged;

            InitializeComponent();

            SizeChange();
        }

        private void Current_RequestedThemeChanged(object sender, AppThemeChangedEventArgs e)
        {
            RefreshColors();
        }

        /// <summary>
        /// Each step is awaited in turn, so settings are read only after the default files exist,
        /// and favorites load after the playlist picker has been filled.
        /// </summary>
        protected override async void OnBindingContextChanged()
        {
            DebugHelper.Log("RSP: MainPage BindingContextChanged");
            base.OnBindingContextChanged();

            if (BindingContext is MainViewModel viewModel)
            {
                Context = viewModel;
                Context.Parent = this;
                Context.PropertyChanged += ContextOnPropertyChanged;

                _waitForComboboxChange = new AutoResetEvent(false);

                // The task is stored before it is awaited, so OnResume can wait for the same work
                // instead of starting it again.
                _appDataCreated = CreateAppDataIfNeeded();
                await _appDataCreated;
                await InitializeSettings();
                await InitializeYouTubeDemoPlaylist();
                RefreshColors();
                await RefreshPlaylistComboBox();
                await InitializeFavorites();

                // Callbacks are registered again after setup. The null-conditional skips this when
                // no player is current.
                CurrentPlayer?.UpdateCallbacks(Models.PlaybackController.Instance);
            }
        }

        /// <summary>
        /// Each flag names one part of the UI that needs a refresh when the view reappears.
        /// Refreshes run only for the flags that are set.
        /// </summary>
        internal async Task OnResume()
        {
            _hidden = false;
            DebugHelper.Log("Is appearing!");
            CurrentPlayer.IsBackground = false;
            
            CurrentPlayer.UpdateCallbacks(Models.PlaybackController.Instance);

            if (_transportControlsDirty)
            {
                await UpdateTransportControls(null);
            }

            if (_layoutDirty)
            {
                RefreshLayout();
            }

            if (_selectionDirty)
            {
                await RefreshSelection();
            }

            if (_favoriteDirty)
            {
                await RefreshFavoriteBox();
            }

            if (_likeboxDirty)
            {
                RefreshLikeBox();
            }

            if (_albumArtDirty)
            {
                await SetAlbumImage(_albumArtDirtySong);
            }

            // The page can appear before the app data is created, which decides the first start.
            await _appDataCreated;
            if (_firstStart)
            {
                _firstStart = false;
                await ShowFirstStartSetup(false);
            }
        }

        /// <summary>
        /// The view is added as a full-size overlay on RootLayout. The result arrives when the view
        /// model completes its TaskCompletionSource.
        /// </summary>
        private async Task<T> ShowCustomViewPopup<T>(ContentView view,
            IWaitableViewModel<T> waitableViewModel)
        {
            view.VerticalOptions = LayoutOptions.Fill;
            view.HorizontalOptions = LayoutOptions.Fill;
            
            // A fresh source for each show, so a reused view model cannot hand back a result from
            // an earlier popup.
            waitableViewModel.TaskCompletionSource = new TaskCompletionSource<T>();
            view.BindingContext = waitableViewModel;

            RootLayout.Children.Add(view);
            
            var customPopupCts = new CancellationTokenSource();
            _customPopupCtsStack.Push(customPopupCts);

            try
            {
                // Cancelling the token on top of the stack ends this wait. A TaskCanceledException
                // is logged, and default(T) is returned, which is null for a folder list.
                return await Task.Run(async () => await waitableViewModel.TaskCompletionSource.Task.WaitAsync(customPopupCts.Token), customPopupCts.Token);
            }
            catch (TaskCanceledException e)
            {
                DebugHelper.Log(e);
            }
            finally
            {
                // This runs after both a result and a cancellation, so the overlay is always
                // removed and the view model is always notified.
                _customPopupCtsStack.Pop();
                RootLayout.Children.Remove(view);
                waitableViewModel.Cancelled();
            }

            return default(T);
        }

        private async Task ShowFirstStartSetup(bool isPro)
        {
            IList<IFolder> selectedFolders = null;
            // Apart from iOS, an internal-folder step comes first, and only that step yields
            // folders. On iOS only the external-music step is shown.
            if (Device.RuntimePlatform != Device.iOS)
            {
                selectedFolders = await ShowCustomViewPopup(new SetupInternalMusicView(),
                    new SetupInternalMusicViewModel(1, 2));
                await ShowCustomViewPopup(new SetupExternalMusicView(),
                    new SetupExternalMusicViewModel(this, isPro, 2, 2));
            }
            else
            {
                await ShowCustomViewPopup(new SetupExternalMusicView(),
                    new SetupExternalMusicViewModel(this, isPro, 1, 1));
            }
            

            // Null on iOS, or when the internal-folder popup was cancelled. In either case no
            // folder playlists are added.
            if (selectedFolders != null)
            {
                foreach (var dir in selectedFolders)
                {
                    await AddSingleFolderPlaylist(dir);
                }
                
                await CreateAppDataIfNeeded();
                // Reloads the picker so the playlists just added for each chosen folder appear.
                await RefreshPlaylistComboBox();
            }
        }

        private void SongsListView_GridViewCreated(object sender, GridViewCreatedEventArgs e)
        {
            DebugHelper.Log("SongsListView_GridViewCreated");
            DebugHelper.Track("SongsListView_GridViewCreated");
        }

        private void SongsListView_OnGridLoaded(object sender, GridLoadedEventArgs e)
        {
            DebugHelper.Log("SongsListView_OnGridLoaded");
            // The grid is set up first, so the filter applied next works on a configured grid.
            InitializeDataGrid();
            
            RefreshFilter();
        }

        private Task CreateAppDataIfNeeded()
        {
            // Runs on a thread pool thread. _firstStart is set from here and read by OnResume
            // after awaiting this task.
            return Task.Run(async () =>
            {
                var files = await FileSystemHelper.AppFolder.GetFilesAsync();
                var filesArray = files.ToArray();

                await RestoreBackups(filesArray);

                // Every check uses the listing taken before the restore; RestoreBackups renames
                // those same file objects, so a restored file counts as present here.
                if (filesArray.All(file => file.Name != "tmp.jrsp"))
                {
                    await FileSystemHelper.WritePlaylistToAppData(
                        new SongListF("tmp.jrsp") {UnknownString = Strings.Unknown});
                }

                if (filesArray.All(file => file.Name != "favorites.jrsp"))
                {
                    await FileSystemHelper.WritePlaylistToAppData(
                        new SongListF("favorites.jrsp") {UnknownString = Strings.Unknown});
                }

                if (filesArray.All(file => file.Name != "library.jrsp"))
                {
                    // Only the library file gets the "library" folder token.
                    await FileSystemHelper.WritePlaylistToAppData(
                        new SongListF("library.jrsp") {UnknownString = Strings.Unknown, FolderToken = "library"});
                }

                // Only a missing config.json marks a first start; OnResume waits for this work and
                // then runs the setup walkthrough.
                if (filesArray.All(file => file.Name != "config.json"))
                {
                    // Marked before the default config is written, so the flag is set even though
                    // the file now exists.
                    _firstStart = true;

                    var config =
                        await SerializationService.SerializeAsync<Models.SettingsF>(
                            new Models.SettingsF(true));
                    await FileSystemHelper.WriteToAppData("config.json", config);
                }

                // Failures from the sync helper or file deletes are reported, not thrown, so
                // default files written above are kept.
                try
                {
                    var systemPlaylists = await DependencyService.Get<ILibrarySyncHelper>().GetPlaylists();
                    var existingSystemPlaylists = filesArray.Where(file => file.Name.StartsWith("system_playlist_"))
                        .ToList();

                    foreach (var systemPlaylist in systemPlaylists)
                    {
                        // Files are matched by the name part before the first dot. For example,
                        // "system_playlist_42.jrsp" becomes "system_playlist_42" and is compared
                        // with the prefix plus the id 42.
                        if (existingSystemPlaylists.All(ef => ef.Name.Split('.')[0] != "system_playlist_" + systemPlaylist.Id))
                        {
                            await FileSystemHelper.WritePlaylistToAppData(
                                new SongListF(systemPlaylist.Name)
                                {
                                    UnknownString = Strings.Unknown, 
                                    SystemPlaylistId = systemPlaylist.Id,
                                    SaveFilename = "system_playlist_" + systemPlaylist.Id
                                });
                        }
                    }

                    foreach (var existingPlaylist in existingSystemPlaylists)
                    {
                        // Dropping the prefix from "system_playlist_42" leaves "42", which is then
                        // compared with the reported ids.
                        var playlistId = existingPlaylist.Name.Split('.')[0]
                            .Substring("system_playlist_".Length);

                        // A file whose id the helper no longer reports is deleted, so removed
                        // system playlists disappear.
                        if (systemPlaylists.All(sp => sp.Id != playlistId))
                        {
                            await existingPlaylist.DeleteAsync();
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugHelper.Report(e);
                }
            });
        }
    }
}
