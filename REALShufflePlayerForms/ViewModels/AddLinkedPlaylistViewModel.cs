/*
 * Lets the user check two or more stored playlists in a flat tree and merges them into one new
 * linked playlist. The constructor keeps one entry per ID in AddPlaylists, and GrantAccess turns
 * each entry into a root tree item. Each change to the checked items rebuilds a placeholder name.
 * Done checks the selection, completes the TaskCompletionSource with true, then reads each checked
 * playlist's file, merges songs and source identifiers into a new SongListF, saves it and hands it
 * to the main view. Cancel completes the task with false, and both paths unhook the checked-items
 * handler and drop the MainView reference.
 */
using Plugin.Media.Abstractions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Views;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Syncfusion.SfTreeView.XForms;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.ViewModels
{
    public class AddLinkedPlaylistViewModel : BaseStorageTreeViewModel<string, SongListMeta>, IWaitableViewModel<bool>
    {
        /// <summary>
        /// Held only until Done or Cancel runs. Both set it to null, so Done copies it to a local
        /// before clearing it.
        /// </summary>
        private MainView _mainView;
        private string _playlistName;
        private string _playlistPlaceholder;

        /// <summary>
        /// Leaves _mainView null, subscribes no handler and never calls GrantAccess.
        /// </summary>
        public AddLinkedPlaylistViewModel()
        {

        }

        public AddLinkedPlaylistViewModel(MainView mainView, System.Collections.Generic.IList<SongListMeta> linkablePlaylists)
        {
            _mainView = mainView;
            CheckedItems.CollectionChanged += CheckedItems_CollectionChanged;

            // The first playlist with a given GetIdWithFallback value wins. With inputs A(id 1),
            // B(id 1), C(id 2), the tree shows A and C.
            foreach (var playlist in linkablePlaylists)
            {
                // Avoid playlists with the same ID
                if (AddPlaylists.All(p => p.GetIdWithFallback() != playlist.GetIdWithFallback()))
                    AddPlaylists.Add(playlist);
            }

            // GrantAccess is async void, so the constructor returns before RootFolders is set.
            // IsLoaded turns true only once it is.
            GrantAccess();
        }

        public string Title => Strings.AddLinkedPlaylists_Text;

        #region Handle changes in turns of name

        /// <summary>
        /// Rebuilds the whole placeholder on every change rather than applying the change's delta.
        /// Only entries whose IsItem is true count.
        /// </summary>
        private void CheckedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            System.Collections.Generic.IList<SongListMeta> checkedPlaylists = new System.Collections.Generic.List<SongListMeta>();
            foreach (object o in CheckedItems)
            {
                if (o is TreeViewItem<string, SongListMeta> treeViewItem && treeViewItem.IsItem)
                {
                    checkedPlaylists.Add(treeViewItem.Item);
                }
            }

            // Join uses each SongListMeta's string form. If the checked items render as "Rock" and
            // "Jazz", the placeholder becomes "Rock | Jazz"; with none checked it is empty.
            PlaylistPlaceholder = checkedPlaylists.Count > 0 ? string.Join(" | ", checkedPlaylists) : "";
        }

        #endregion

        #region IWaitableViewModel implementation

        /// <summary>
        /// Mirrors Done's minimum of two checked playlists: with fewer than two offered, no valid
        /// selection is possible.
        /// </summary>
        public bool HasEnoughCompatiblePlaylists => AddPlaylists.Count >= 2;
        /// <summary>
        /// Cancel and Done call TrySetResult on this without a null check, so the caller must
        /// assign it before either can run.
        /// </summary>
        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

        public void Cancelled() => Cancel();

        #endregion IWaitableViewModel implementation

        #region Properties

        public string PlaylistName
        {
            get => _playlistName;
            set
            {
                // Unchanged values raise no PropertyChanged.
                if (value == _playlistName) return;

                _playlistName = value;
                OnPropertyChanged("PlaylistName");
            }
        }

        public string PlaylistPlaceholder
        {
            get => _playlistPlaceholder;
            set
            {
                if (value == _playlistPlaceholder) return;

                _playlistPlaceholder = value;
                OnPropertyChanged("PlaylistPlaceholder");
            }
        }

        #endregion Properties

        /// <summary>
        /// TrySetResult ignores a second completion, so a later Cancel cannot overwrite a result
        /// Done already set.
        /// </summary>
        protected override void Cancel()
        {
            TaskCompletionSource.TrySetResult(false);
            _mainView = null;
            CheckedItems.CollectionChanged -= CheckedItems_CollectionChanged;
        }

        /// <summary>
        /// Every entry is a root playlist with nothing beneath it, so on-demand loading is never
        /// offered.
        /// </summary>
        protected override bool CanExecuteOnDemandLoading(TreeViewItem<string, SongListMeta> treeViewItem)
        {
            return false;
        }

        /// <summary>
        /// async void: the awaiting caller receives true before the merge, the save and the refresh
        /// finish.
        /// </summary>
        protected override async void Done()
        {
            // Kept locally because the field is cleared below, before the awaited calls that still
            // need the view.
            var mainView = _mainView;

            System.Collections.Generic.IList<SongListMeta> checkedPlaylists = new System.Collections.Generic.List<SongListMeta>();
            foreach (object o in CheckedItems)
            {
                if (o is TreeViewItem<string, SongListMeta> treeViewItem && treeViewItem.IsItem)
                {
                    checkedPlaylists.Add(treeViewItem.Item);
                }
            }

            // Checking nothing and pressing Done behaves like Cancel and yields false.
            if (checkedPlaylists.Count == 0)
            {
                Cancel();
                return;
            }

            // With one checked, a toast is shown and the task stays pending, so the dialog can
            // still be used.
            if (checkedPlaylists.Count == 1)
            {
                Helper.ShowToast(Strings.You_need_to_check_at_least_two_playlists_, 0);
                return;
            }

            // An empty name is allowed; the placeholder supplies the name later.
            if (!string.IsNullOrEmpty(PlaylistName))
            {
                if (!PlaylistHelper.IsValidPlaylistName(PlaylistName))
                {
                    Helper.ShowToast(Strings.Playlist_name_is_not_valid, 0);
                    return;
                }
            }

            // A selection containing Spotify may add only Local playlists. Spotify plus Local
            // passes, Spotify plus OneDrive is rejected. Selections without Spotify are not
            // restricted here.
            if (checkedPlaylists.Any(sp => sp.Type == SongListType.Spotify))
            {
                if (!checkedPlaylists.All(sp => sp.Type == SongListType.Spotify || sp.Type == SongListType.Local))
                {
                    Helper.ShowToast(Strings.CantMixSpotifyWithOtherMusicServices, 10000);
                    return;
                }
            }

            // Tear-down happens before completing the task, so the handler cannot fire against a
            // finished dialog.
            _mainView = null;
            CheckedItems.CollectionChanged -= CheckedItems_CollectionChanged;
            TaskCompletionSource.TrySetResult(true);

            // Uses the typed name if it passes validation, otherwise the joined placeholder.
            var playlistPlaceholder = PlaylistHelper.IsValidPlaylistName(PlaylistName) ? PlaylistName : PlaylistPlaceholder;

            var songList = await CreateLinkedPlaylist(checkedPlaylists, playlistPlaceholder);
            await FileSystemHelper.WritePlaylistToAppData(songList);
            await mainView.RefreshPlaylistComboBox();
            mainView.SetCurrentPlaylist(songList);
        }

        /// <summary>
        /// Processes playlists one after another. A file that reads back as null is skipped
        /// entirely: it adds neither songs nor source identifiers. AddIfNotExists keeps each
        /// identifier once even when sources overlap.
        /// </summary>
        private async Task<SongListF> CreateLinkedPlaylist(System.Collections.Generic.IList<SongListMeta> playlists, string name)
        {
            var newList = new SongListF(name);
            newList.UnknownString = Strings.Unknown;
            var linkedData = new LinkedData();
            foreach (var sp in playlists)
            {
                var songs = await FileSystemHelper.ReadJsonFromAppData<SongListF>(sp.Filename);
                if (songs == null) continue;

                // Each single-source type records exactly one identifier in the matching
                // LinkedData list.
                switch (songs.Type)
                {
                    case SongListType.Local:
                        linkedData.FolderTokens.AddIfNotExists(songs.FolderToken);
                        break;
                    case SongListType.OneDrive:
                        linkedData.OneDrivePaths.AddIfNotExists(songs.OneDrivePath);
                        break;
                    case SongListType.GoogleDrive:
                        linkedData.GoogleDriveParentIds.AddIfNotExists(songs.GoogleDriveParentId);
                        break;
                    case SongListType.Spotify:
                        linkedData.SpotifyContentTypeIds.AddIfNotExists(songs.SpotifyIdWithType);
                        break;
                    case SongListType.Youtube:
                        linkedData.YoutubePlaylistsIds.AddIfNotExists(songs.YoutubePlaylistId);
                        break;
                    case SongListType.System:
                        linkedData.SystemPlaylistsIds.AddIfNotExists(songs.SystemPlaylistId);
                        break;
                    // A linked source contributes its own recorded sources instead of itself, so
                    // merging a merged list keeps the sources flat.
                    case SongListType.Linked:
                        foreach (string id in songs.LinkedData.YoutubePlaylistsIds)
                        {
                            linkedData.YoutubePlaylistsIds.AddIfNotExists(id);
                        }
                        foreach (var paths in songs.LinkedData.OneDrivePaths)
                        {
                            linkedData.OneDrivePaths.AddIfNotExists(paths);
                        }
                        foreach (var parentId in songs.LinkedData.GoogleDriveParentIds)
                        {
                            linkedData.GoogleDriveParentIds.AddIfNotExists(parentId);
                        }
                        foreach (var SpotifyIdTypes in songs.LinkedData.SpotifyContentTypeIds)
                        {
                            linkedData.SpotifyContentTypeIds.AddIfNotExists(SpotifyIdTypes);
                        }
                        foreach (string folderToken in songs.LinkedData.FolderTokens)
                        {
                            linkedData.FolderTokens.AddIfNotExists(folderToken);
                        }
                        foreach (string systemPlaylistId in songs.LinkedData.SystemPlaylistsIds)
                        {
                            linkedData.SystemPlaylistsIds.AddIfNotExists(systemPlaylistId);
                        }
                        break;
                }

                // Songs are added one at a time on a thread-pool task. Awaiting it finishes this
                // playlist before the next file is read.
                await Task.Run(async () =>
                {
                    foreach (var s in songs.Songs)
                    {
                        await newList.AddSong(s, true);
                    }
                });
            }

            // Attached only after all sources are gathered, so the saved list carries the full
            // set.
            newList.LinkedData = linkedData;
            return newList;
        }

        /// <summary>
        /// Returns an empty list because playlists have no children.
        /// </summary>
        protected override Task<System.Collections.Generic.IList<TreeViewItem<string, SongListMeta>>> GetOnDemandChildren(TreeViewItem<string, SongListMeta> treeViewItem)
        {
            System.Collections.Generic.IList<TreeViewItem<string, SongListMeta>> emptyList = new System.Collections.Generic.List<TreeViewItem<string, SongListMeta>>();
            return Task.FromResult(emptyList);
        }

        /// <summary>
        /// Builds one root per entry in AddPlaylists, using its display name and both light and
        /// dark icons.
        /// </summary>
        protected override Task<ObservableCollection<TreeViewItem<string, SongListMeta>>> GetRootFolders()
        {
            ObservableCollection<TreeViewItem<string, SongListMeta>> result = new ObservableCollection<TreeViewItem<string, SongListMeta>>();
            foreach (SongListMeta playlist in AddPlaylists)
            {
                result.Add(new TreeViewItem<string, SongListMeta>(playlist, playlist.DisplayName, icon: playlist.Icon, dark_icon: playlist.IconDark));
            }

            return Task.FromResult(result);
        }

        /// <summary>
        /// Runs after the constructor has filled AddPlaylists, so the roots reflect the
        /// deduplicated list.
        /// </summary>
        protected override async void GrantAccess()
        {
            RootFolders = await GetRootFolders();
            IsLoaded = true;
        }

    }
}
