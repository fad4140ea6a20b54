/*
 * Base view model for pickers that browse storage as a tree. Subclasses supply the root nodes,
 * each node's children, whether a node can expand, and what Done and Cancel do. The constructor
 * wires the tree's on-demand command to LoadOnDemand, which asks the subclass for children the
 * first time a node expands and reuses them afterwards. GrantAccess requests the storage
 * permission and loads the roots only when it is granted. The tree fills CheckedItems, and
 * subclasses read it when Done runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Permissions.Abstractions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Syncfusion.TreeView.Engine;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.ViewModels
{
    /// <summary>
    /// A folder tree whose nodes load their children on demand, with checkable nodes, a target
    /// playlist choice and Done, Grant-access and Cancel commands.
    /// </summary>
    public abstract class BaseStorageTreeViewModel<TFolder, TFile> : INotifyPropertyChanged
    {
        private ObservableCollection<TreeViewItem<TFolder, TFile>> _rootFolders;
        private bool _isLoaded;
        private bool _storageAccessGranted;
        private SongListMeta _selectedAddPlaylist;

        protected BaseStorageTreeViewModel()
        {
            // The can-execute check gives false for a null node or foreign content, and otherwise
            // defers to the subclass. A node it rejects gets no expander, and LoadOnDemand is
            // never invoked for it.
            TreeViewOnDemandCommand = new Command<TreeViewNode>(LoadOnDemand,
                node => node?.Content is TreeViewItem<TFolder, TFile> item && CanExecuteOnDemandLoading(item));
            DoneCommand = new Command(Done);
            GrantAccessCommand = new Command(GrantAccess);
            CancelCommand = new Command(Cancel);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The "new playlist" entry offered first in the target playlist list.
        /// </summary>
        protected SongListMeta NewPlaylistMeta { get; } = new SongListMeta(Strings.NewPlaylist, null,
            Guid.NewGuid().ToString(), SongListType.USER_DEF_PLAYLIST, Helper.IsDark);

        public ObservableCollection<TreeViewItem<TFolder, TFile>> RootFolders
        {
            get => _rootFolders;
            set
            {
                _rootFolders = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The contents of the checked nodes; the tree fills this same instance.
        /// </summary>
        public ObservableCollection<object> CheckedItems { get; } = new ObservableCollection<object>();

        public bool IsLoaded
        {
            get => _isLoaded;
            set
            {
                _isLoaded = value;
                OnPropertyChanged();
            }
        }

        public bool StorageAccessGranted
        {
            get => _storageAccessGranted;
            set
            {
                _storageAccessGranted = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<SongListMeta> AddPlaylists { get; } = new ObservableCollection<SongListMeta>();

        public SongListMeta SelectedAddPlaylist
        {
            get => _selectedAddPlaylist;
            set
            {
                _selectedAddPlaylist = value;
                OnPropertyChanged();
            }
        }

        public ICommand TreeViewOnDemandCommand { get; }

        public ICommand DoneCommand { get; }

        public ICommand GrantAccessCommand { get; }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// Asks for the device storage permission and, once granted, loads the root folders.
        /// </summary>
        protected virtual async void GrantAccess()
        {
            try
            {
                var permissionStatus = await FileSystemHelper.RequestAccessToExternalStorageIfNeeded();
                // A denied or undetermined permission leaves RootFolders unset, so the view can
                // show its grant-access prompt instead of a tree.
                StorageAccessGranted = permissionStatus == PermissionStatus.Granted;
                if (StorageAccessGranted)
                {
                    RootFolders = await GetRootFolders();
                }
            }
            catch (Exception e)
            {
                DebugHelper.Log(e);
            }
            // Set after the try/catch, so the loading state ends whether access was granted,
            // denied or failed with a logged exception.
            IsLoaded = true;
        }

        protected abstract Task<ObservableCollection<TreeViewItem<TFolder, TFile>>> GetRootFolders();

        protected abstract void Done();

        protected abstract void Cancel();

        protected abstract bool CanExecuteOnDemandLoading(TreeViewItem<TFolder, TFile> treeViewItem);

        protected abstract Task<IList<TreeViewItem<TFolder, TFile>>> GetOnDemandChildren(TreeViewItem<TFolder, TFile> treeViewItem);

        /// <summary>
        /// Expands a node, loading its children the first time.
        /// </summary>
        private async void LoadOnDemand(TreeViewNode node)
        {
            // Children already loaded are reused: the node only expands, and the subclass is not
            // asked again.
            if (node.ChildNodes.Count > 0)
            {
                node.IsExpanded = true;
                return;
            }

            // The expander animation runs while the children load, and the finally block stops it
            // even if loading throws.
            node.ShowExpanderAnimation = true;
            try
            {
                // The cast holds because the can-execute check only admits nodes whose content is
                // this tree item type.
                var children = await GetOnDemandChildren((TreeViewItem<TFolder, TFile>)node.Content);
                node.PopulateChildNodes(children);
                // An empty result leaves the node collapsed with no children. Because
                // ChildNodes.Count stays 0, the next tap asks the subclass again.
                if (children.Count > 0)
                {
                    node.IsExpanded = true;
                }
            }
            catch (Exception e)
            {
                DebugHelper.Log(e);
            }
            finally
            {
                node.ShowExpanderAnimation = false;
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
