/*
 * Storage-tree step for choosing local music folders. The constructor calls GrantAccess
 * immediately, so the permission request and root loading start as soon as the step is created,
 * and the roots come from Helper.GetRootDisplayFolders. The tree holds only folders. Done gives
 * the awaiting caller the folders of the checked nodes, and Cancel or Cancelled gives it null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.ViewModels
{
    /// <summary>
    /// First-start step: the user checks music folders in the storage tree; Done returns them.
    /// </summary>
    public class SetupInternalMusicViewModel : BaseStorageTreeViewModel<IFolder, IFile>, IWaitableViewModel<IList<IFolder>>
    {
        public TaskCompletionSource<IList<IFolder>> TaskCompletionSource { get; set; }

        public SetupInternalMusicViewModel(int step, int total)
        {
            StepText = string.Format(Strings.Step0_1, step, total);
            GrantAccess();
        }

        public string StepText { get; }

        protected override Task<ObservableCollection<TreeViewItem<IFolder, IFile>>> GetRootFolders()
        {
            return Task.FromResult(Helper.GetRootDisplayFolders());
        }

        protected override void Done()
        {
            // Checked entries that are not folder containers are dropped, and the rest keep the
            // order of CheckedItems. With nothing checked, the caller receives an empty list
            // rather than null.
            IList<IFolder> folders = CheckedItems.OfType<TreeViewItem<IFolder, IFile>>()
                .Where(item => item.IsContainer)
                .Select(item => item.Container)
                .ToList();
            TaskCompletionSource?.TrySetResult(folders);
        }

        protected override void Cancel()
        {
            TaskCompletionSource?.TrySetResult(null);
        }

        protected override bool CanExecuteOnDemandLoading(TreeViewItem<IFolder, IFile> treeViewItem)
        {
            // Enumerates subfolders synchronously, so a folder with no subfolders shows no
            // expander. A file node never expands.
            return treeViewItem.IsContainer && treeViewItem.Container.GetFolders().Any();
        }

        protected override async Task<IList<TreeViewItem<IFolder, IFile>>> GetOnDemandChildren(TreeViewItem<IFolder, IFile> treeViewItem)
        {
            var folders = await treeViewItem.Container.GetFoldersAsync();
            // Only subfolders are listed, never files, so every child node is itself a container
            // that can be expanded later.
            return folders.Select(folder => new TreeViewItem<IFolder, IFile>(
                    folder,
                    folder.Name,
                    iconLight: "folder.png",
                    iconDark: "folderwhite.png",
                    placeholderChild: true))
                .ToList();
        }

        public void Cancelled()
        {
            Cancel();
        }
    }
}
