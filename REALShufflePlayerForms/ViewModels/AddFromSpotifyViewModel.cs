/*
 * Drives a dialog for browsing the user's Spotify library or searching Spotify, checking tracks,
 * episodes, playlists, albums and shows in a tree, and importing them into the player. The full
 * constructor logs in through SpotifyHelper and, only when a token comes back, builds the root
 * folders. Mode 0 shows library folders and any other mode shows search folders; changing the mode
 * or finishing a search rebuilds the root and clears the checked items. Containers load their
 * children on demand, from SpotifyHelper in library mode or by filtering the shared search-result
 * list in search mode. Done and Cancel complete the TaskCompletionSource and detach the MainView,
 * and Done then passes the checked content to that view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Models.Api;
using REALShufflePlayer.Forms.Views;
using REALShufflePlayer.Shared.Enums;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.ViewModels
{
    /// <summary>
    /// Tree nodes are keyed by string container ids (the constants below) and carry SpotifyContent
    /// as their items.
    /// </summary>
    public class AddFromSpotifyViewModel : BaseStorageTreeViewModel<string, SpotifyContent>, IWaitableViewModel<bool>
    {
        /// <summary>
        /// Added to the library root as a checkable item rather than a container, so it is never
        /// expanded and Done imports it as whole content unless its ParsedSong is set.
        /// </summary>
        private static readonly SpotifyContent SavedTracksContent = new SpotifyContent()
        { Id = "0", Name = Strings.SavedTracks, Type = "savedTracks" };

        /// <summary>
        /// Static readonly, so Strings.SpotifySingleTracks and Helper.IsDark are read once, when
        /// the class is first used, and later theme or language changes do not reach this entry.
        /// </summary>
        private static readonly SongListMeta SpotifySingleTracksPlaylist =
            new SongListMeta(Strings.SpotifySingleTracks,
                "spotifytracks.jrsp",
                SpotifyHelper.GetTypeId($"singleTracks", "0"),
                SongListType.KindaParsedSpotifySingleTracks, Helper.IsDark);

        /// <summary>
        /// Each id is the Container value of one root folder and is matched by the switch in
        /// GetOnDemandChildren.
        /// </summary>
        private const string AlbumsId = "albums";
        private const string PlaylistsId = "playlists";
        private const string TracksId = "tracks";
        private const string ShowsId = "shows";
        private const string EpisodesId = "episodes";

        private MainView _mainView;
        private ICommand _searchCommand;
        private string _searchTerm;
        private int _selectedModeIndex;
        /// <summary>
        /// Order matches SelectedModeIndex: index 0 is the library and index 1 is search.
        /// </summary>
        public List<string> AddModes { get; set; } = new List<string> { Localization.Strings.YourLibrary, Localization.Strings.SearchWithSymbol };

        /// <summary>
        /// Filled by ProcessSearch and read by GetOnDemandChildren in search mode; it is cleared
        /// before each request, so folders expanded while a search is running show nothing.
        /// </summary>
        private readonly List<SpotifyContent> _currentSearchResult = new List<SpotifyContent>();
        /// <summary>
        /// Holds the most recently requested term, so ProcessSearch can drop responses to older
        /// requests.
        /// </summary>
        private string _searchingTerm;

        /// <summary>
        /// Does no setup: no search command, no target playlists and no login.
        /// </summary>
        public AddFromSpotifyViewModel() { }

        /// <summary>
        /// The default target is the single-tracks playlist, and the list starts with the "new
        /// playlist" entry and that playlist.
        /// </summary>
        public AddFromSpotifyViewModel(MainView mainView, IList<SongListMeta> addablePlaylists)
        {
            _mainView = mainView;
            SearchCommand = new Command(Search);
            SelectedAddPlaylist = SpotifySingleTracksPlaylist;
            AddPlaylists.Add(NewPlaylistMeta);
            AddPlaylists.Add(SpotifySingleTracksPlaylist);
            // Each candidate is compared by GetIdWithFallback against everything already added, so
            // duplicates within addablePlaylists and entries that share an id with the two fixed
            // ones are skipped.
            foreach (var playlist in addablePlaylists)
                if (AddPlaylists.All(p => p.GetIdWithFallback() != playlist.GetIdWithFallback()))
                    AddPlaylists.Add(playlist);

            // Async void, so the constructor returns before login finishes; IsLoaded tells when it
            // has.
            GrantAccess();
        }

        public string Title => string.Format(Localization.Strings.AddFrom_, "Spotify");
        public bool IsLibraryMode => SelectedModeIndex == 0;

        public ICommand SearchCommand
        {
            get => _searchCommand;
            set
            {
                if (Equals(value, _searchCommand)) return;
                _searchCommand = value;
                OnPropertyChanged();
            }
        }

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                if (value == _searchTerm) return;
                _searchTerm = value;
                // OnSearchTermChanged runs synchronously up to its first await, so the search
                // request starts before PropertyChanged is raised.
                OnSearchTermChanged();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// An empty or null term starts no search, so the previous results and tree stay as they
        /// were.
        /// </summary>
        private async void OnSearchTermChanged()
        {
            var searchTerm = SearchTerm;

            if (!string.IsNullOrEmpty(searchTerm))
            {
                // Typing "beat" searches "beat*", while "beat " or "ab1" is sent unchanged; the
                // search command sends the term without this wildcard.
                if (char.IsLetter(searchTerm[searchTerm.Length - 1]))
                    searchTerm += "*";
                
                await ProcessSearch(searchTerm);
            }
        }

        public int SelectedModeIndex
        {
            get => _selectedModeIndex;
            set
            {
                if (Equals(value, _selectedModeIndex)) return;
                _selectedModeIndex = value;
                // Rebuilds the root for the new mode and drops all checked items, so selections
                // never carry over between library and search.
                ResetRootFolders();
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsLibraryMode));
            }
        }

        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }
        public void Cancelled()
        {
            Cancel();
        }

        /// <summary>
        /// Completes the wait with false and detaches the view, so a later Done returns at once.
        /// </summary>
        protected override void Cancel()
        {
            TaskCompletionSource.TrySetResult(false);
            _mainView = null;
        }

        protected override bool CanExecuteOnDemandLoading(TreeViewItem<string, SpotifyContent> treeViewItem)
        {
            // Only containers load children on demand; items such as tracks or the saved-tracks
            // entry are leaves.
            if (treeViewItem.IsContainer) return true;
            return false;
        }

        /// <summary>
        /// Order matters: the view is detached and the awaiting caller is released before any
        /// import starts, so a Done after Done or Cancel finds _mainView null and returns, and
        /// TrySetResult makes the extra completion a no-op.
        /// </summary>
        protected override async void Done()
        {
            var mainView = _mainView;
            _mainView = null;
            TaskCompletionSource.TrySetResult(true);
            if (mainView == null)
                return;
            IList<SpotifyContent> selectedSpotifyContent = new List<SpotifyContent>();
            IList<SongF> selectedSongs = new List<SongF>();

            // Checked containers are skipped; items with a ParsedSong become single songs and the
            // rest are imported as whole content.
            foreach (var checkedItem in CheckedItems)
            {
                if (checkedItem is TreeViewItem<string, SpotifyContent> selectedTreeViewItem && selectedTreeViewItem.IsItem)
                {
                    if (selectedTreeViewItem.Item.ParsedSong != null)
                        selectedSongs.Add(selectedTreeViewItem.Item.ParsedSong);
                    else
                        selectedSpotifyContent.Add(selectedTreeViewItem.Item);
                }
            }

            SongListF lastSongList = null;
            var selectedPlayList = SelectedAddPlaylist;
            var createdNewPlaylist = false;
            // Each whole content is added one after another; the flag is set even if the call
            // returns null, and only the last result is kept for the current playlist.
            foreach (var spotifyContent in selectedSpotifyContent)
            {
                lastSongList = await mainView.AddSingleSpotifyContent(spotifyContent);
                createdNewPlaylist = true;
            }

            if (selectedSongs.Count > 0)
            {
                // Picking the "new playlist" entry means single songs need a playlist created
                // first; if that yields null the songs are not added, but whole-content
                // playlists added above still reach the combo box.
                if (selectedPlayList.Id == NewPlaylistMeta.Id)
                {
                    var songList = await mainView.CreateNewSpotifyPlaylist();
                    if (songList != null)
                    {
                        createdNewPlaylist = true;
                        selectedPlayList = songList.GetMeta();
                    }
                    else
                    {
                        if (createdNewPlaylist)
                            await mainView.RefreshPlaylistComboBox();
                        Cancel();
                        return;
                    }
                }

                // Autoplay only when exactly one song and no whole content were picked.
                var autoPlaySingleTrack = selectedSongs.Count == 1 && selectedSpotifyContent.Count == 0;
                await mainView.AddSongsToPlaylist(selectedSongs, selectedPlayList, autoPlaySingleTrack);
            }
            
            // Refreshes once after all imports, instead of once per imported item.
            if (createdNewPlaylist)
            {
                await mainView.RefreshPlaylistComboBox();
            }

            // Example: one album checked and no songs makes that album's list current; with two
            // albums, neither becomes current.
            if (selectedSpotifyContent.Count == 1 && selectedSongs.Count == 0)
            {
                mainView.SetCurrentPlaylist(lastSongList);
            }

            // Example: two checked tracks and no whole content make the target playlist current,
            // which is the newly created one if "new playlist" was picked.
            if (selectedSpotifyContent.Count == 0 && selectedSongs.Count > 0)
            {
                mainView.SetCurrentPlaylist(selectedPlayList);
            }
        }

        /// <summary>
        /// Returns an empty list for an unknown container id or when the service call fails, so the
        /// expanded node simply shows no children.
        /// </summary>
        protected override async Task<IList<TreeViewItem<string, SpotifyContent>>> GetOnDemandChildren(TreeViewItem<string, SpotifyContent> treeViewItem)
        {
            var displayFolders = new List<TreeViewItem<string, SpotifyContent>>();

            switch (treeViewItem.Container)
            {
                case PlaylistsId:
                    try
                    {
                        List<SpotifyContent> playlists;
                        // Library mode fetches from the service on each expansion, while search
                        // mode filters the cached result by its Type string.
                        if (IsLibraryMode)
                            playlists = await SpotifyHelper.GetPlaylists();
                        else
                            playlists = _currentSearchResult.Where(sc => sc.Type == "playlist").ToList();

                        foreach (var spotifyContent in playlists)
                            displayFolders.Add(new TreeViewItem<string, SpotifyContent>(spotifyContent, spotifyContent.Name,
                                spotifyContent.Owner, spotifyContent.ThumbnailUri, spotifyContent.ThumbnailUri));
                    }
                    catch (Exception e)
                    {
                        // The error is reported and shown as a toast, and the loop is not retried;
                        // any children added before the failure are still returned.
                        DebugHelper.Report(e);
                        Helper.ShowToast(string.Format(Localization.Strings.ErrorUsingService, "Spotify", e.Message));
                    }

                    break;
                case AlbumsId:
                    try
                    {
                        List<SpotifyContent> albums;
                        if (IsLibraryMode)
                            albums = await SpotifyHelper.GetAlbums();
                        else
                            albums = _currentSearchResult.Where(sc => sc.Type == "album").ToList();

                        foreach (var spotifyContent in albums)
                            displayFolders.Add(new TreeViewItem<string, SpotifyContent>(spotifyContent, spotifyContent.Name,
                                spotifyContent.Owner, spotifyContent.ThumbnailUri, spotifyContent.ThumbnailUri));
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e);
                        Helper.ShowToast(string.Format(Localization.Strings.ErrorUsingService, "Spotify", e.Message));
                    }

                    break;
                case ShowsId:
                    try
                    {
                        List<SpotifyContent> shows;
                        if (IsLibraryMode)
                            shows = await SpotifyHelper.GetShows();
                        else
                            shows = _currentSearchResult.Where(sc => sc.Type == "show").ToList();

                        foreach (var spotifyContent in shows)
                            displayFolders.Add(new TreeViewItem<string, SpotifyContent>(spotifyContent, spotifyContent.Name,
                                spotifyContent.Owner, spotifyContent.ThumbnailUri, spotifyContent.ThumbnailUri));
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e);
                        Helper.ShowToast(string.Format(Localization.Strings.ErrorUsingService, "Spotify", e.Message));
                    }

                    break;
                case EpisodesId:
                    // Episodes and tracks exist only in search mode and need a ParsedSong, since
                    // it supplies the title and artist shown and makes Done add them as single
                    // songs.
                    foreach (var spotifyContent in _currentSearchResult.Where(sc => sc.ParsedSong != null && sc.Type == "episode"))
                        displayFolders.Add(new TreeViewItem<string, SpotifyContent>(spotifyContent, spotifyContent.ParsedSong.Title,
                            spotifyContent.ParsedSong.Artist, spotifyContent.ParsedSong.ThumbnailUri, spotifyContent.ThumbnailUri));
                    break;
                case TracksId:
                    foreach (var spotifyContent in _currentSearchResult.Where(sc => sc.ParsedSong != null && sc.Type == "track"))
                        displayFolders.Add(new TreeViewItem<string, SpotifyContent>(spotifyContent, spotifyContent.ParsedSong.Title,
                            spotifyContent.ParsedSong.Artist, spotifyContent.ParsedSong.ThumbnailUri, spotifyContent.ThumbnailUri));
                    break;
            }
            return displayFolders;
        }

        /// <summary>
        /// Builds the folders synchronously and wraps them in a completed task; library mode adds
        /// saved tracks, playlists, albums and podcasts, and search mode adds tracks, playlists,
        /// albums, podcasts and episodes.
        /// </summary>
        protected override Task<ObservableCollection<TreeViewItem<string, SpotifyContent>>> GetRootFolders()
        {
            var displayFolders = new ObservableCollection<TreeViewItem<string, SpotifyContent>>();
            if (IsLibraryMode)
            {
                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    SavedTracksContent,
                    SavedTracksContent.Name,
                    null,
                    "heartblack.png",
                    "hearton.png"
                ));

                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    PlaylistsId,
                    Localization.Strings.Playlists,
                    null,
                    "playlist.png",
                    "playlistwhite.png", false
                ));

                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    AlbumsId,
                    Localization.Strings.Albums,
                    null,
                    "albumblack.png",
                    "album.png", false
                ));

                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    ShowsId,
                    "Podcasts",
                    null,
                    "podcast.png",
                    "podcastwhite.png", false
                ));
            }
            else
            {
                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    TracksId,
                    Localization.Strings.Tracks,
                    null,
                    "musicnote.png",
                    "musicnotewhite.png", false
                ));

                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    PlaylistsId,
                    Localization.Strings.Playlists,
                    null,
                    "playlist.png",
                    "playlistwhite.png", false
                ));

                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    AlbumsId,
                    Localization.Strings.Albums,
                    null,
                    "albumblack.png",
                    "album.png", false
                ));

                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    ShowsId,
                    "Podcasts",
                    null,
                    "podcast.png",
                    "podcastwhite.png", false
                ));

                displayFolders.Add(new TreeViewItem<string, SpotifyContent>(
                    EpisodesId,
                    "Episodes",
                    null,
                    "musicnote.png",
                    "musicnotewhite.png", false
                ));
            }
            return Task.FromResult(displayFolders);
        }

        /// <summary>
        /// Failures are only reported; IsLoaded is set in every case, so the view stops waiting
        /// even when access is not granted.
        /// </summary>
        protected override async void GrantAccess()
        {
            try
            {
                var token = await SpotifyHelper.Login();
                // A null token means no access, and the root stays unbuilt.
                StorageAccessGranted = token != null;
                if (StorageAccessGranted)
                    RootFolders = await GetRootFolders();
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
            }

            IsLoaded = true;
        }

        /// <summary>
        /// Clearing RootFolders first makes the view drop the old tree before the new one is
        /// assigned, and clearing CheckedItems keeps Done from importing items that are no longer
        /// shown.
        /// </summary>
        private async void ResetRootFolders()
        {
            RootFolders = null;
            CheckedItems.Clear();
            RootFolders = await GetRootFolders();
        }

        /// <summary>
        /// Backs SearchCommand and searches the term exactly as typed, without the wildcard added
        /// on typing.
        /// </summary>
        private async void Search()
        {
            await ProcessSearch(SearchTerm);
        }

        /// <summary>
        /// Results are cleared before the request, so a failed search leaves an empty tree rather
        /// than stale results; the failure is only logged. Of overlapping searches, only the response
        /// for the latest term is kept.
        /// </summary>
        private async Task ProcessSearch(string searchTerm)
        {
            if (!string.IsNullOrEmpty(searchTerm))
            {
                _currentSearchResult.Clear();
                _searchingTerm = searchTerm;
                try
                {
                    var searchResult = await SpotifyHelper.GetSearchResult(searchTerm);
                    // A newer term has replaced this one, so this response is discarded and the
                    // tree is left for the newer search to rebuild.
                    if (searchTerm != _searchingTerm)
                        return;
                    _currentSearchResult.AddRange(searchResult);
                }
                catch (Exception e)
                {
                    DebugHelper.Log(e);
                }

                // Runs after success and after failure alike, so the tree always reflects the
                // current result list.
                ResetRootFolders();
            }
        }
    }
}
