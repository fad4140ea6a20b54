/*
 * Drives a storage picker: the user checks folders or audio files in a tree that loads its
 * children on demand, and the selection is then added either as whole-folder playlists or as songs
 * in a chosen or newly created playlist. The constructor fills the playlist choices, and changing
 * the mode rebuilds the root tree and drops all checks. Done completes the awaited
 * TaskCompletionSource with true, collects the checked items on a background task, and then asks
 * the main view to create playlists, add songs, refresh the playlist box and switch the current
 * playlist. Cancel completes it with false and clears the main view reference, so a Done that
 * starts afterwards collects nothing into the main view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Dependencies;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Forms.Views;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.ViewModels
{
    public class AddFromStorageViewModel : BaseStorageTreeViewModel<IFolder, IFile>, IWaitableViewModel<bool>
    {
        /// <summary>
        /// Set to null by both Done and Cancel, so only the first of them to run gets a main view
        /// to work with.
        /// </summary>
        private MainView _mainView;
        /// <summary>
        /// Completed with true by Done and false by Cancel; TrySetResult means only the first
        /// result counts.
        /// </summary>
        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

        public AddFromStorageViewModel(
            MainView mainView,
            IList<SongListMeta> addablePlaylists,
            SongListMeta selectedPlaylist)
        {
            _mainView = mainView;

            SelectedAddPlaylist = selectedPlaylist;
            // This sentinel entry is always first; Done detects it by Id and creates a new
            // playlist instead of adding to an existing one.
            AddPlaylists.Add(NewPlaylistMeta);
            foreach (var playlist in addablePlaylists)
            {
                // Skips playlists whose fallback id is already listed, so if two entries share an
                // id only the first one is offered.
                if (AddPlaylists.All(p => p.GetIdWithFallback() != playlist.GetIdWithFallback()))
                {
                    AddPlaylists.Add(playlist);
                }
            }

            GrantAccess();
        }

        public string Title => string.Format(Strings.AddFrom_, Strings.Storage);

        public List<string> AddModes { get; set; } = new List<string>
        {
            Strings.AsFolderPlaylist,
            Strings.AddSongsToPlaylist
        };

        private int _selectedModeIndex;

        public int SelectedModeIndex
        {
            get => _selectedModeIndex;
            set
            {
                // Re-setting the same index returns early, so the tree is not rebuilt and existing
                // checks are kept.
                if (Equals(value, _selectedModeIndex))
                {
                    return;
                }

                _selectedModeIndex = value;
                ResetRootFolders();
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsFolderPlaylistMode));
            }
        }

        /// <summary>
        /// Index 0 matches the first entry of AddModes; every other index means songs mode, which
        /// the tree code tests as SelectedModeIndex &gt; 0.
        /// </summary>
        public bool IsFolderPlaylistMode => SelectedModeIndex == 0;

        private async void ResetRootFolders()
        {
            // Clearing the roots and checks before the reload keeps items checked in the other
            // mode from being collected by Done.
            RootFolders = null;
            CheckedItems.Clear();
            RootFolders = await GetRootFolders();
        }

        protected override Task<ObservableCollection<TreeViewItem<IFolder, IFile>>> GetRootFolders()
        {
            return Task.FromResult(Helper.GetRootDisplayFolders());
        }

        protected override async void Done()
        {
            // The reference is captured and then cleared, so a repeated Done or a Done after
            // Cancel sees null and adds nothing.
            var tempMainView = _mainView;
            _mainView = null;
            TaskCompletionSource?.TrySetResult(true);
            IList<IFolder> selectedFolders = new List<IFolder>();
            IList<SongF> selectedSongs = new List<SongF>();
            // File scanning and tag reading run off the calling thread; both lists are filled only
            // inside this task and are read after it is awaited.
            await Task.Run(async () =>
            {
                if (CheckedItems != null)
                {
                    foreach (var checkedItem in CheckedItems)
                    {
                        if (checkedItem is TreeViewItem<IFolder, IFile> displayFolder)
                        {
                            if (displayFolder.IsContainer)
                            {
                                if (IsFolderPlaylistMode)
                                {
                                    // In folder mode a checked folder is kept whole; its songs are
                                    // not read here.
                                    selectedFolders.Add(displayFolder.Container);
                                }
                                else
                                {
                                    // In songs mode a checked folder is expanded to its files;
                                    // results without a value are skipped.
                                    foreach (var folderResult in LocalMusicService.GetItems(displayFolder.Container))
                                    {
                                        if (folderResult.HasValue)
                                        {
                                            foreach (var (file, tree) in folderResult.Value)
                                            {
                                                var newSong = new SongF();
                                                using (newSong.PreventPropertyUpdates())
                                                {
                                                    // Each song's Token is the checked folder's path and
                                                    // Tree is the position reported for the file, unlike
                                                    // a single checked file whose Token is its own path.
                                                    newSong.Token = displayFolder.Container.Path;
                                                    newSong.Tree = tree;
                                                    // Only songs that SetSongFromFile reports as read
                                                    // successfully are kept.
                                                    if (await Dependencies.SongHelper.SetSongFromFile(file, newSong))
                                                    {
                                                        selectedSongs.Add(newSong);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (displayFolder.IsItem)
                            {
                                var newSong = new SongF();
                                using (newSong.PreventPropertyUpdates())
                                {
                                    newSong.Token = displayFolder.Item.Path;
                                    if (await Dependencies.SongHelper.SetSongFromFile(displayFolder.Item, newSong))
                                    {
                                        selectedSongs.Add(newSong);
                                    }
                                }
                            }
                        }
                    }
                }
            });

            if (tempMainView == null)
            {
                // It's cancelled.
                return;
            }

            SongListF lastSongList = null;
            var selectedPlayList = SelectedAddPlaylist;
            var createdNewPlaylist = false;
            // Each folder becomes its own playlist; lastSongList ends up holding the last one
            // created.
            foreach (var selectedFolder in selectedFolders)
            {
                lastSongList = await tempMainView.AddSingleFolderPlaylist(selectedFolder);
                createdNewPlaylist = true;
            }

            // With no playlist selected, any collected songs are not added.
            if (selectedSongs.Count > 0 && selectedPlayList != null)
            {
                if (selectedPlayList.Id == NewPlaylistMeta.Id)
                {
                    // User wanted to create a new playlist.
                    var songListF = await tempMainView.CreateNewNormalPlaylist();
                    // Returning here also skips the playlist box refresh and the playlist switch,
                    // even if folder playlists were created above.
                    if (songListF == null)
                    {
                        // Maybe cancelled.
                        return;
                    }

                    createdNewPlaylist = true;
                    selectedPlayList = songListF.GetMeta();
                }

                // Example: one checked file and no folders gives true; one file plus one folder,
                // or two files, gives false.
                var autoPlaySingleTrack = selectedSongs.Count == 1 && selectedFolders.Count == 0;
                await tempMainView.AddSongsToPlaylist(selectedSongs, selectedPlayList, autoPlaySingleTrack);
            }

            if (createdNewPlaylist)
            {
                // Refreshed once after every playlist has been created, not once per playlist.
                await tempMainView.RefreshPlaylistComboBox();
            }

            // Example: one checked folder switches to its new playlist; two folders, or one folder
            // plus files, leave the current playlist as it is.
            if (selectedFolders.Count == 1 && selectedSongs.Count == 0)
            {
                // Only when a single folder is added without any individual songs, switch to the added playlist.
                tempMainView.SetCurrentPlaylist(lastSongList);
            }

            if (selectedFolders.Count == 0 && selectedSongs.Count > 0 && selectedPlayList != null)
            {
                // Only when selected songs without any folders, switch to the playlist.
                tempMainView.SetCurrentPlaylist(selectedPlayList);
            }
        }

        /// <summary>
        /// Decides whether a folder node can be expanded: it can if it has subfolders, or in songs
        /// mode if its top level holds at least one supported audio file. File nodes never expand.
        /// </summary>
        protected override bool CanExecuteOnDemandLoading(TreeViewItem<IFolder, IFile> treeViewItem)
        {
            if (treeViewItem.IsContainer)
            {
                if (treeViewItem.Container.GetFolders().Any())
                {
                    return true;
                }

                if (SelectedModeIndex > 0)
                {
                    var extensions = SongListF.SupportedAudio;
                    var files = treeViewItem.Container.GetFiles("*", FolderSearchOption.TopFolderOnly);
                    foreach (var file in files)
                    {
                        // Path.GetExtension returns the extension with its leading dot, so a match
                        // depends on how SongListF.SupportedAudio lists its entries.
                        if (extensions.Contains(Path.GetExtension(file.Name)))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a folder's children: subfolders get a placeholder child so they show as
        /// expandable, and in songs mode supported audio files are added after them as leaf items.
        /// </summary>
        protected override async Task<IList<TreeViewItem<IFolder, IFile>>> GetOnDemandChildren(TreeViewItem<IFolder, IFile> treeViewItem)
        {
            var displayFolders = new List<TreeViewItem<IFolder, IFile>>();
            var folders = await treeViewItem.Container.GetFoldersAsync();
            foreach (var folder in folders)
            {
                displayFolders.Add(new TreeViewItem<IFolder, IFile>(
                    folder,
                    folder.Name,
                    iconLight: "folder.png",
                    iconDark: "folderwhite.png",
                    placeholderChild: true
                ));
            }
            if (SelectedModeIndex > 0)
            {
                var extensions = SongListF.SupportedAudio;
                var files = await treeViewItem.Container.GetFilesAsync();
                foreach (var file in files)
                {
                    if (extensions.Contains(Path.GetExtension(file.Name)))
                    {
                        displayFolders.Add(new TreeViewItem<IFolder, IFile>(
                            file,
                            file.Name,
                            iconLight: "musicnote.png",
                            iconDark: "musicnotewhite.png"
                        ));
                    }
                }
            }

            return displayFolders;
        }

        protected override void Cancel()
        {
            // Clearing _mainView here makes a Done that starts later return after its scan without
            // changing any playlist.
            TaskCompletionSource.TrySetResult(false);
            _mainView = null;
        }

        /// <summary>
        /// Public entry point that lets code outside the view model cancel the dialog.
        /// </summary>
        public void Cancelled()
        {
            Cancel();
        }
    }
}
