/*
 * Lets the user sign in to Google Drive, browse a folder tree and pick folders to import as
 * playlists. The constructor starts GrantAccess without waiting for it; GrantAccess logs in and
 * fills RootFolders with two fixed entries. Deeper levels are fetched only when a container node
 * is expanded, through GetOnDemandChildren. Done or Cancel ends the dialog by completing
 * TaskCompletionSource with true or false and releasing the MainView reference, and Done then
 * imports each checked folder through that MainView. TaskCompletionSource must be assigned before
 * either of them runs.
 */
using REALShufflePlayer.Forms.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
using System.Text.Json;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Models.Api;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.ViewModels
{
    public class AddFromGoogleDriveStorageViewModel : BaseStorageTreeViewModel<GoogleDriveItem, GoogleDriveItem>, IWaitableViewModel<bool>
    {
        private MainView _mainView;

        public AddFromGoogleDriveStorageViewModel(MainView mainView)
        {
            _mainView = mainView;

            // GrantAccess is async void, so construction returns while login is still pending, and
            // IsLoaded is set only when it finishes.
            GrantAccess();
        }

        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

        public ImageSource Icon => "googledrivewhite.png";

        public string Title => string.Format(Strings.AddFrom_, "Google Drive");

        protected override async void GrantAccess()
        {
            try
            {
                var account = await GoogleDriveService.Login();

                // A null account is treated as a failure and thrown into the same catch as service
                // errors, so the user sees one toast and StorageAccessGranted ends false.
                if (account == null)
                {
                    throw new Exception("Login to Google was not successful.");
                }

                RootFolders = await GetRootFolders();
            }
            catch (Exception ex)
            {
                DebugHelper.Report(ex);
                Helper.ShowToast(string.Format(Strings.ErrorUsingService, "Google Drive", ex.Message));
                StorageAccessGranted = false;
                // IsLoaded is set on the failure path as well, so the view can leave its loading
                // state even when access was refused.
                IsLoaded = true;
                return;
            }
            StorageAccessGranted = true;
            IsLoaded = true;
        }

        protected override Task<ObservableCollection<TreeViewItem<GoogleDriveItem, GoogleDriveItem>>> GetRootFolders()
        {
            ObservableCollection<TreeViewItem<GoogleDriveItem, GoogleDriveItem>> rootFolders = new ObservableCollection<TreeViewItem<GoogleDriveItem, GoogleDriveItem>>();
            List<GoogleDriveItem> drives = new List<GoogleDriveItem>();
            // The two roots are local placeholders, not fetched items. Their Ids "root" and
            // "shared" are what GetOnDemandChildren passes to GoogleDriveService.GetSubfolders
            // when they are expanded.
            drives.Add(new GoogleDriveItem() 
            { 
                Id="root",
                Name = Strings.YourGoogleDrive 
            });
            drives.Add(new GoogleDriveItem()
            {
                Id = "shared",
                Name = Strings.SharedWithYou
            });
            foreach (var drive in drives)
            {
                rootFolders.Add(new TreeViewItem<GoogleDriveItem, GoogleDriveItem>(drive, drive.Name, null, "microsd.png", "microsdwhite.png"));
            }

            // Nothing here awaits, so the collection is wrapped in an already completed task.
            return Task.FromResult(rootFolders);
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
            var selectedFolders = new List<GoogleDriveItem>();

            foreach (var item in CheckedItems)
            {
                // Only checked nodes of this tree's item type that are containers are imported;
                // every other checked entry is skipped.
                if (item is TreeViewItem<GoogleDriveItem, GoogleDriveItem> checkedTreeViewItem)
                {
                    if (checkedTreeViewItem.IsContainer)
                    {
                        selectedFolders.Add(checkedTreeViewItem.Container);
                    }
                }
            }

            SongListF lastSongList = null;
            // Folders are added one at a time in CheckedItems order, so lastSongList ends as the
            // result of the final one.
            foreach (var folder in selectedFolders)
            {
                lastSongList = await mainView.AddSingleGoogleDriveFolder(folder.Id, folder.Name);
            }

            await mainView.RefreshPlaylistComboBox();
            // With exactly one folder, its playlist becomes current. With several or none, the
            // current playlist is left unchanged.
            if (selectedFolders.Count == 1)
            {
                mainView.SetCurrentPlaylist(lastSongList);
            }
        }

        protected override bool CanExecuteOnDemandLoading(TreeViewItem<GoogleDriveItem, GoogleDriveItem> treeViewItem)
        {
            if (treeViewItem.IsContainer)
            {
                return true;
            }
            return false;
        }

        protected override async Task<IList<TreeViewItem<GoogleDriveItem, GoogleDriveItem>>> GetOnDemandChildren(TreeViewItem<GoogleDriveItem, GoogleDriveItem> treeViewItem)
        {
            List<TreeViewItem<GoogleDriveItem, GoogleDriveItem>> displayFolders = new List<TreeViewItem<GoogleDriveItem, GoogleDriveItem>>();
            try
            {
                var folders = await GoogleDriveService.GetSubfolders(treeViewItem.Container.Id);

                foreach (var folder in folders)
                {
                    displayFolders.Add(new TreeViewItem<GoogleDriveItem, GoogleDriveItem>(folder, folder.Name, null, "folder.png", "folderwhite.png"));
                }
            }
            catch (Exception ex)
            {
                // On error the list stays as built so far, so a failed expand shows a toast and no
                // children instead of throwing into the tree.
                DebugHelper.Report(ex);
                Helper.ShowToast(string.Format(Strings.ErrorUsingService, "Google Drive", ex.Message));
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
