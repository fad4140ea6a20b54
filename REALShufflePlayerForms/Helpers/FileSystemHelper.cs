/*
 * Static helpers for the app's own data files and for browsing storage to pick a song file or a
 * folder. Each file operation first tries the portable file storage call. On
 * UnauthorizedAccessException it retries through the platform IFileSystemHelper from
 * DependencyService, and rethrows if that also reports failure. WriteToAppData keeps the previous
 * copy as "<name>.backup", and ReadJsonFromAppData falls back to that copy when the main file is
 * missing or unreadable. Both pickers ask for storage permission, then loop over action sheets
 * until the user picks something or cancels, and IsDrive decides when "..." leads back to choosing
 * a storage root.
 */
using PCLExt.FileStorage;
using PCLExt.FileStorage.Folders;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using System.IO;
using Plugin.Permissions;
using Xamarin.Forms;
using Plugin.Permissions.Abstractions;

namespace REALShufflePlayer.Forms.Helpers
{
    [Localizable(false)]
    public static class FileSystemHelper
    {
        /// <summary>
        /// A new DocumentsRootFolder is built on every access; nothing is cached.
        /// </summary>
        public static IFolder AppFolder => new DocumentsRootFolder();

        public static async Task CopyFile(IFile file, string target)
        {
            try
            {
                // ReplaceExisting means an existing file at the target is overwritten.
                await file.CopyAsync(target, NameCollisionOption.ReplaceExisting);
            }
            catch (UnauthorizedAccessException)
            {
                // If first try fails, let's try again with the custom interface (maybe there is a need for root)
                var success = await DependencyService.Get<IFileSystemHelper>().CopyFile(file, target);
                // The bare throw rethrows the original UnauthorizedAccessException with its stack,
                // so callers see the first failure, not the fallback's.
                if(success == false)
                    throw;
            }
        }

        public static async Task<IFile> CreateFile(IFolder folder, string fileName, CreationCollisionOption collisionOption)
        {
            try
            {
                return await folder.CreateFileAsync(fileName, collisionOption);
            }
            catch (UnauthorizedAccessException)
            {
                var file = await DependencyService.Get<IFileSystemHelper>().CreateFile(folder, fileName, collisionOption);
                // The platform fallback signals failure with null rather than an exception.
                if (file == null)
                    throw;
                return file;
            }
        }

        public static async Task DeleteFile(IFile file)
        {
            try
            {
                await file.DeleteAsync();
            }
            catch (UnauthorizedAccessException)
            {
                var success = await DependencyService.Get<IFileSystemHelper>().DeleteFile(file);
                if (success == false)
                    throw;
            }
        }

        public static string GetRelativePathToExternal(string path, List<string> externalFolders)
        {
            // Each external root is removed in turn; String.Replace removes every occurrence, not
            // just a prefix. Example: "/storage/sdcard/Music/a.mp3" with ["/storage/sdcard"] gives
            // "/Music/a.mp3". An empty list returns the path unchanged. Entries must be non-empty,
            // since Replace throws on an empty search string.
            return externalFolders.Aggregate(path, (current, externalFolder) => current.Replace(externalFolder, ""));
        }

        public static async Task<Stream> GetWriteStream(IFile file)
        {
            try
            {
                // The returned stream is opened for read and write and must be disposed by the
                // caller.
                return await file.OpenAsync(PCLExt.FileStorage.FileAccess.ReadAndWrite);
            }
            catch (UnauthorizedAccessException)
            {
                var stream = await DependencyService.Get<IFileSystemHelper>().GetWriteStream(file);
                if (stream == null)
                    throw;
                return stream;
            }
        }

        public static async Task MoveFile(IFile file, string target)
        {
            try
            {
                await file.MoveAsync(target, NameCollisionOption.ReplaceExisting);
            }
            catch (UnauthorizedAccessException)
            {
                // If first try fails, let's try again with the custom interface (maybe there is a need for root)
                var success = await DependencyService.Get<IFileSystemHelper>().MoveFile(file, target);
                if (success == false)
                    throw;
            }
        }

        /// <summary>
        /// Runs on the thread pool. It returns default(T) when neither the file nor its backup
        /// yields a value.
        /// </summary>
        public static async Task<T> ReadJsonFromAppData<T>(string fileName)
        {
            return await Task.Run(async () =>
            {
                // Try to read file first
                var file = await AppFolder.TryGetFile(fileName);
                // default(T) doubles as the "nothing read" marker checked below.
                var resultItem = default(T);
                try
                {
                    if (file != null)
                    {
                        using (var stream = await file.OpenReadAsync())
                            resultItem = await SerializationService.DeserializeAsync<T>(stream);
                    }
                }
                catch (Exception e)
                {
                    // A read or parse error on the main file is only logged, so control moves on
                    // to the backup path.
                    DebugHelper.Log(e);
                }

                // If result is not valid, try different methods or delete the corrupted file
                if (EqualityComparer<T>.Default.Equals(resultItem, default(T)))
                {
                    // Reached when the main file was missing, threw, or deserialized to default.
                    // For a value type this includes a stored value equal to its default, e.g. 0
                    // for int.
                    var backupFile = await AppFolder.TryGetFile(fileName + ".backup");
                    try
                    {
                        // First, let's try to restore the backup (in case there was an error copying the main file last time)
                        if (backupFile != null)
                        {
                            using (var stream = await backupFile.OpenReadAsync())
                                resultItem = await SerializationService.DeserializeAsync<T>(stream);

                            // After reading, the backup is renamed over the main file name, so it
                            // becomes the main file for later reads. If deserialization threw,
                            // this rename is skipped by the catch.
                            backupFile.Rename(fileName, NameCollisionOption.ReplaceExisting);
                        }
                        else
                        {
                            // Last try: delete the corrupted file if it exists
                            file?.Delete();
                            // With no backup, the main file, if present, is deleted and default is
                            // returned.
                            return default(T);
                        }
                    }
                    catch (Exception e)
                    {
                        // Backup failures are reported, not just logged. The method then returns
                        // whatever resultItem holds, which is default if the backup read threw.
                        DebugHelper.Report(e);
                    }
                }

                return resultItem;
            });
        }

        /// <summary>
        /// Checks the storage permission first and only prompts when it is not already granted. A
        /// TaskCanceledException becomes PermissionStatus.Unknown; any other exception reaches the
        /// caller.
        /// </summary>
        public static async Task<PermissionStatus> RequestAccessToExternalStorageIfNeeded()
        {
            try
            {
                var permissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();
                if (permissionStatus != PermissionStatus.Granted)
                    permissionStatus = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();

                return permissionStatus;
            }
            catch (TaskCanceledException e)
            {
                DebugHelper.Report(e);
                return PermissionStatus.Unknown;
            }
        }

        /// <summary>
        /// Returns null when permission is not granted, when the user cancels, or when any
        /// exception occurs (reported via DebugHelper).
        /// </summary>
        public static async Task<IFile> ShowFilePicker() 
        {
            try
            {
                var permissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();
                if (permissionStatus != PermissionStatus.Granted)
                    permissionStatus = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();

                if (permissionStatus == PermissionStatus.Granted)
                {
                    IFolder selectedFolder = null;
                    var externalFolders = DependencyService.Get<IFileSystemHelper>().GetExternalFolders();
                    IFile selectedFile = null;
                    // One action sheet per pass; the loop ends only when a file is chosen, unless
                    // a return exits early.
                    while(selectedFile == null)
                    {
                        // A null folder means "choose a storage root". This happens at the start,
                        // after "..." at a root, and after a selection that matched nothing.
                        if (selectedFolder == null)
                        {
                            // With no external roots the local root is used. With one root it is
                            // opened directly. With several, the user picks one, and Cancel ends
                            // the picker.
                            switch (externalFolders.Count)
                            {
                                case 0:
                                    selectedFolder = new LocalRootFolder();
                                    break;
                                case 1:
                                    selectedFolder = new FolderFromPath(externalFolders[0]);
                                    break;
                                default:
                                    var result = await UserDialogs.Instance.ActionSheetAsync(Strings.SelectStorage, Strings.Cancel, null, null, externalFolders.ToArray());
                                    if (result == Strings.Cancel)
                                        return null;
                                    selectedFolder = new FolderFromPath(result);
                                    break;
                            }
                        }

                        var tmpSubFolders = await selectedFolder.GetFoldersAsync();
                        var tmpItems = await selectedFolder.GetFilesAsync();
                        var subFolders = tmpSubFolders.ToList();
                        // Only files whose extension is in SongListF.SupportedAudio are listed,
                        // compared case-insensitively.
                        var subFiles = tmpItems.Where(f => SongListF.SupportedAudio.Contains(f.GetExtension(), StringComparer.OrdinalIgnoreCase)).ToList();
                        // ActionSheet does not return a value, so each button callback completes
                        // this fresh per-pass source with its label. TrySetResult ignores any
                        // later second completion.
                        var tcs = new TaskCompletionSource<string>();
                        var actionSheetConfig = new ActionSheetConfig();
                        actionSheetConfig.SetTitle(Strings.Current_folder__ + selectedFolder.Name);
                        actionSheetConfig.SetCancel(Strings.Cancel, () => tcs.TrySetResult(Strings.Cancel));
                        // The "..." entry appears only when a parent folder exists.
                        if (selectedFolder.TryGetParent() != null)
                            actionSheetConfig.Add("...", () => tcs.TrySetResult("..."), Helper.IsDark ? "arrow.png" : "arrowblack.png");
                        foreach (var subFolder in subFolders)
                            actionSheetConfig.Add(subFolder.Name, () => tcs.TrySetResult(subFolder.Name), Helper.IsDark ? "folderwhite.png" : "folder.png");
                        foreach (var subFile in subFiles)
                            actionSheetConfig.Add(subFile.Name, () => tcs.TrySetResult(subFile.Name), Helper.IsDark ? "musicnotewhite.png" : "musicnote.png");

                        UserDialogs.Instance.ActionSheet(actionSheetConfig);

                        var dialogResult = await tcs.Task;

                        if (dialogResult == "...")
                            selectedFolder = IsDrive(selectedFolder, externalFolders) ? null : selectedFolder.TryGetParent();
                        else if (dialogResult == Strings.Cancel)
                            return null;
                        else
                        {
                            // A file name match ends the loop. A folder name match opens that
                            // folder next pass. If both are null, the next pass returns to root
                            // selection.
                            selectedFile = subFiles.FirstOrDefault(f => f.Name == dialogResult);
                            selectedFolder = subFolders.FirstOrDefault(f => f.Name == dialogResult);
                        }
                    }

                    return selectedFile;
                }
            }
            catch (Exception e)
            {
                // Any exception is reported and swallowed; control falls through to return null.
                DebugHelper.Report(e);
            }

            return null;
        }

        public static async Task<IFolder> ShowFolderPicker()
        {
            try
            {
                // Unlike ShowFilePicker, a TaskCanceledException from the permission request
                // becomes Unknown here, so the picker returns null without reporting.
                var permissionStatus = await RequestAccessToExternalStorageIfNeeded();
                if (permissionStatus == PermissionStatus.Granted)
                {
                    var result = false;
                    IFolder selectedFolder = null;
                    var externalFolders = DependencyService.Get<IFileSystemHelper>().GetExternalFolders();
                    // Loops until the user confirms the folder currently shown.
                    while (result == false)
                    {
                        if (selectedFolder == null)
                        {
                            switch (externalFolders.Count)
                            {
                                case 0:
                                    selectedFolder = new LocalRootFolder();
                                    break;
                                case 1:
                                    selectedFolder = new FolderFromPath(externalFolders[0]);
                                    break;
                                default:
                                    var selectedStorage = await UserDialogs.Instance.ActionSheetAsync(Strings.SelectStorage, Strings.Cancel, null, null, externalFolders.ToArray());
                                    if (selectedStorage == Strings.Cancel)
                                        return null;
                                    selectedFolder = new FolderFromPath(selectedStorage);
                                    break;
                            }
                        }

                        var tmpItems = await selectedFolder.GetFoldersAsync();
                        var subFolders = tmpItems.ToList();
                        var subFoldersNames = subFolders.Select(f => f.Name).ToList();
                        var tcs = new TaskCompletionSource<string>();
                        var actionSheetConfig = new ActionSheetConfig();
                        actionSheetConfig.SetTitle(Strings.Current_folder__ + selectedFolder.Name);
                        // The sheet's cancel button is labelled SelectFolder and confirms the
                        // current folder. The real Cancel is placed on the destructive button.
                        actionSheetConfig.SetCancel(Strings.SelectFolder, () => tcs.TrySetResult(Strings.SelectFolder));
                        actionSheetConfig.SetDestructive(Strings.Cancel, () => tcs.TrySetResult(Strings.Cancel));
                        if (selectedFolder.TryGetParent() != null)
                            actionSheetConfig.Add("...", () => tcs.TrySetResult("..."), Helper.IsDark ? "arrow.png" : "arrowblack.png");
                        foreach (var folderName in subFoldersNames)
                            actionSheetConfig.Add(folderName, () => tcs.TrySetResult(folderName), Helper.IsDark ? "folderwhite.png" : "folder.png");

                        UserDialogs.Instance.ActionSheet(actionSheetConfig);

                        var dialogResult = await tcs.Task;

                        if (dialogResult == "...")
                            selectedFolder = IsDrive(selectedFolder, externalFolders) ? null : selectedFolder.TryGetParent();
                        else if (dialogResult == Strings.SelectFolder)
                            result = true;
                        else if (dialogResult == Strings.Cancel)
                            return null;
                        else
                            selectedFolder = subFolders.FirstOrDefault(f => f.Name == dialogResult);
                    }

                    // Returns the folder that was on screen when SelectFolder was pressed.
                    return selectedFolder;
                }
            }
            catch (Exception e)
            {
                DebugHelper.Report(e);
            }

            return null;
        }

        /// <summary>
        /// The content is serialized once up front. The fixed lists tmp, favorites and library are
        /// written under their own names. Any other list needs SaveFilename and is stored as
        /// SaveFilename.meta followed by SaveFilename.jrsp.
        /// </summary>
        public static async Task WritePlaylistToAppData(SongListF songList)
        {
            await Task.Run(async () =>
            {
                var serialized = await SerializationService.SerializeAsync(songList);

                if (songList.Name == "tmp.jrsp")
                    await WriteToAppData("tmp.jrsp", serialized);
                else if (songList.Name == "favorites.jrsp")
                    await WriteToAppData("favorites.jrsp", serialized);
                else if (songList.Name == "library.jrsp")
                    await WriteToAppData("library.jrsp", serialized);
                else
                {
                    // Playlist /  Album / Songs-per-folder-playlist / Custom playlist
                    if (string.IsNullOrEmpty(songList.SaveFilename))
                        throw new InvalidDataException("Save filename is empty");

                    // Write meta
                    var metaName = songList.SaveFilename + ".meta";
                    // The meta file is written before the main save file, and each write keeps its
                    // own .backup.
                    var meta = songList.GetMeta();
                    var metaSerialized = await SerializationService.SerializeAsync(meta);
                    await WriteToAppData(metaName, metaSerialized);

                    // Write savefile
                    await WriteToAppData(songList.SaveFilename + ".jrsp", serialized);
                }
            });
        }

        /// <summary>
        /// Example: writing "library.jrsp" first renames the existing file to
        /// "library.jrsp.backup", replacing any older backup, and then creates a new
        /// "library.jrsp". If the new write fails, the backup still holds the previous content for
        /// ReadJsonFromAppData to restore.
        /// </summary>
        public static async Task WriteToAppData(string fileName, string content)
        {
            await Task.Run(async () =>
            {
                // Backup old file first... just to be extra safe
                try
                {
                    var file = await AppFolder.TryGetFile(fileName);
                    file?.Rename(fileName + ".backup", NameCollisionOption.ReplaceExisting);
                }
                catch(Exception e)
                {
                    // A failed backup rename is only logged, so the new content is still written.
                    DebugHelper.Log(e);
                }

                // Write file
                var newFile = await AppFolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
                await newFile.WriteTextAsync(content);
            });
        }

        /// <summary>
        /// True when the folder's path equals an external root either as given or with a leading
        /// "/" added. For example, a path "storage/sdcard" matches the root "/storage/sdcard".
        /// </summary>
        static bool IsDrive(IFolder folder, List<string> externalFolders)
        {
            if (externalFolders.Contains(folder.Path))
                return true;

            if (externalFolders.Contains("/" + folder.Path))
                return true;

            return false;
        }
    }
}
