/*
 * Lets the user sign in to OneDrive and pick folders from a drive tree to import as playlists. The
 * constructor starts GrantAccess without waiting; it logs in and loads the drives returned by
 * OneDriveService as root nodes, while subfolders are fetched only when a container node is
 * expanded. Done completes TaskCompletionSource with true, drops the MainView reference, then
 * imports each eligible checked folder by list path and drive id. Cancel completes it with false.
 * TaskCompletionSource must be assigned before Done or Cancel runs.
 */
using REALShufflePlayer.Forms.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Graph;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Services;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Services;
using Acr.UserDialogs;
using REALShufflePlayer.Forms.Views;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using REALShufflePlayer.Forms.Interfaces;
using Microsoft.Identity.Client;
using Xamarin.Forms;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.ViewModels
{
    public class AddFromOneDriveStorageViewModel : BaseStorageTreeViewModel<DriveItem, DriveItem>, IWaitableViewModel<bool>
    {
        private MainView _mainView;

        public AddFromOneDriveStorageViewModel(MainView mainView)
        {
            _mainView = mainView;

            // GrantAccess is async void, so construction returns while sign-in is still pending.
            GrantAccess();
        }

        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

        public ImageSource Icon => "onedrivewhite.png";

        public string Title => string.Format(Strings.AddFrom_, "OneDrive");

        protected override async void GrantAccess()
        {
            try
            {
                await OneDriveService.Login();

                RootFolders = await GetRootFolders();
            }
            catch (Exception ex)
            {
                // A sign-in the user cancelled raises no alert; only other failures are reported.
                // In both cases access is marked as not granted.
                if (!(ex is MsalClientException msalException && msalException.ErrorCode == MsalError.AuthenticationCanceledError))
                {
                    DebugHelper.Report(ex, "Couldn't add OneDrive folder.");
                    await UserDialogs.Instance.AlertAsync(Strings.Error_while_communicating_to_OneDrive_Server__ + ex.Message);
                }
                StorageAccessGranted = false;
                // IsLoaded is set on the failure path as well, so the view can leave its loading
                // state.
                IsLoaded = true;
                return;
            }
            StorageAccessGranted = true;
            IsLoaded = true;
            return;
        }

        protected override async Task<ObservableCollection<TreeViewItem<DriveItem, DriveItem>>> GetRootFolders()
        {
            ObservableCollection<TreeViewItem<DriveItem, DriveItem>> rootFolders = new ObservableCollection<TreeViewItem<DriveItem, DriveItem>>();

            try
            {
                var drives = await OneDriveService.GetRootDrives();
                foreach (var drive in drives)
                {
                    rootFolders.Add(new TreeViewItem<DriveItem, DriveItem>(drive, drive.Name, null, "microsd.png", "microsdwhite.png"));
                }
            }
            catch (Exception ex)
            {
                DebugHelper.Report(ex);
                Helper.ShowToast(Strings.Error_while_communicating_to_OneDrive_Server__ + ex.Message);
                // A failure to list drives also ends the dialog with false through Cancel. The
                // roots gathered so far are still returned to GrantAccess, which then marks access
                // as granted.
                Cancel();
            }

            return rootFolders;
        }

        protected override async void Done()
        {
            // The field is cleared before any await; the local copy keeps this import working
            // after that.
            var mainView = _mainView;
            _mainView = null;
            // The waiting caller is released before the import runs, so it resumes while folders
            // are still being added.
            TaskCompletionSource.TrySetResult(true);
            var selectedFolders = new List<DriveItem>();

            foreach (var item in CheckedItems)
            {
                if (item is TreeViewItem<DriveItem, DriveItem> checkedTreeViewItem)
                {
                    if (checkedTreeViewItem.IsContainer)
                    {
                        // Folders whose ParentReference or its Path is null are skipped, which
                        // also keeps the ParentReference.DriveId read below from hitting null.
                        if (checkedTreeViewItem.Container?.ParentReference?.Path != null)
                        {
                            selectedFolders.Add(checkedTreeViewItem.Container);
                        }
                    }
                }
            }

            SongListF lastSongList = null;
            foreach (var folder in selectedFolders)
            {
                // Each folder is addressed by the path from OneDriveService.ToListPath plus the id
                // of its drive. Imports run one after another, and lastSongList keeps the last
                // result.
                lastSongList = await mainView.AddSingleOneDriveFolder(OneDriveService.ToListPath(folder), folder.ParentReference.DriveId);
            }

            await mainView.RefreshPlaylistComboBox();
            // With exactly one folder, its playlist becomes current. With several or none, the
            // current playlist is left unchanged.
            if (selectedFolders.Count == 1)
            {
                mainView.SetCurrentPlaylist(lastSongList);
            }
        }

        protected override bool CanExecuteOnDemandLoading(TreeViewItem<DriveItem, DriveItem> treeViewItem)
        {
            // Only container nodes can be expanded; leaves never trigger a subfolder request.
            if (treeViewItem.IsContainer)
            {
                return true;
            }
            return false;
        }

        protected override async Task<IList<TreeViewItem<DriveItem, DriveItem>>> GetOnDemandChildren(TreeViewItem<DriveItem, DriveItem> treeViewItem)
        {
            List<TreeViewItem<DriveItem, DriveItem>> displayFolders = new List<TreeViewItem<DriveItem, DriveItem>>();
            try
            {
                var folders = await OneDriveService.GetSubfolders(treeViewItem.Container);

                foreach (var folder in folders)
                {
                    displayFolders.Add(new TreeViewItem<DriveItem, DriveItem>(folder, folder.Name, null, "folder.png", "folderwhite.png"));
                }
            }
            catch(Exception ex)
            {
                DebugHelper.Report(ex);
                // On error the list stays as built so far, so a failed expand shows a toast and no
                // children instead of throwing.
                Helper.ShowToast(Strings.Error_while_communicating_to_OneDrive_Server__ + ex.Message); 
            }

            return displayFolders;
        }

        protected override void Cancel()
        {
            // If Done already completed the task, TrySetResult leaves its true result in place.
            TaskCompletionSource.TrySetResult(false);
            _mainView = null;
        }

        public void Cancelled()
        {
            // Public entry point to the protected Cancel for callers outside the class hierarchy.
            Cancel();
        }
    }
}
