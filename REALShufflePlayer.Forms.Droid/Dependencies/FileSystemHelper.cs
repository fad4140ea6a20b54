/*
 * Implements the platform file-system dependency on Android, so that files on removable volumes
 * can be copied, created, deleted, moved and written through document providers. Each operation
 * turns a path into a DocumentFile with GetDocumentFile. It finds a path segment shaped like a
 * volume UUID, matches it to a StorageVolume, starts an access-request activity and awaits the
 * shared DocumentTaskCompletionSource, which nothing in this class completes. A path with no UUID
 * segment resolves to null, and the callers then read the source through PCLExt streams or give
 * up. Exceptions are reported and turned into false or null results.
 */
using Android.Content;
using Android.OS;
using Android.OS.Storage;
using Android.Runtime;
using AndroidX.DocumentFile.Provider;
using PCLExt.FileStorage;
using PCLExt.FileStorage.Files;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Droid.Models;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using System.ComponentModel;
using Java.Lang;

[assembly: Xamarin.Forms.Dependency(typeof(REALShufflePlayer.Forms.Droid.Dependencies.FileSystemHelper))]
namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    [LocalizableAttribute(false)]
    [Preserve(AllMembers = true)]
    public class FileSystemHelper : IFileSystemHelper
    {
        #region Fields

        /// <summary>
        /// Replaced by a new instance on every access request in GetDocumentFile, and the waiting
        /// operation resumes with whatever DocumentFile it is completed with.
        /// </summary>
        internal static TaskCompletionSource<DocumentFile> DocumentTaskCompletionSource;
        /// <summary>
        /// Holds the path segments below the volume root from the latest request, without the file
        /// name when only the parent was asked for; nothing in this class reads it back.
        /// </summary>
        internal static List<string> SplitFilePath;
        /// <summary>
        /// Matches a whole segment such as "1A2B-3C4D": four uppercase letters or digits, a hyphen,
        /// then four more. It is case-sensitive, so "1a2b-3c4d" does not match.
        /// </summary>
        const string UuidPattern = @"^[0-9A-Z]{4}-[0-9A-Z]{4}$";

        #endregion Fields

        #region Methods

        /// <summary>
        /// The target path names a file, so it is resolved with onlyParent to reach its folder. The
        /// new document's content type comes from the target's extension, and the result is true
        /// only if that folder resolved.
        /// </summary>
        public async Task<bool> CopyFile(IFile file, string target)
        {
            try
            {
                var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                // A source on a UUID volume is read through the content resolver; any other source
                // falls to the else branch and is read with PCLExt. Each UUID path starts its own
                // access request, so copying between removable paths prompts twice.
                var fromExternal = await GetDocumentFile(file.Path);

                if (fromExternal != null && fromExternal.IsFile)
                {
                    var toExternal = await GetDocumentFile(target, true);

                    if (toExternal != null && toExternal.IsDirectory)
                    {
                        var fileType = Shared.Helpers.FileNameParser.GetContentType(System.IO.Path.GetExtension(target));
                        var newFileName = System.IO.Path.GetFileName(target);
                        // If the provider refuses to create the file, fileDoc is null and reading
                        // its Uri throws into the catch, so the method returns false.
                        var fileDoc = toExternal.CreateFile(fileType, newFileName);

                        using (var outputStream = activity.ContentResolver.OpenOutputStream(fileDoc.Uri))
                        using (var inputStream = activity.ContentResolver.OpenInputStream(fromExternal.Uri))
                            await inputStream.CopyToAsync(outputStream);

                        return true;
                    }
                }
                else
                {
                    var toExternal = await GetDocumentFile(target, true);

                    if (toExternal != null && toExternal.IsDirectory)
                    {
                        var fileType = Shared.Helpers.FileNameParser.GetContentType(System.IO.Path.GetExtension(target));
                        var newFileName = System.IO.Path.GetFileName(target);
                        var fileDoc = toExternal.CreateFile(fileType, newFileName);

                        using (var outputStream = activity.ContentResolver.OpenOutputStream(fileDoc.Uri))
                        using (var inputStream = await file.OpenAsync(PCLExt.FileStorage.FileAccess.Read))
                            await inputStream.CopyToAsync(outputStream);

                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Shared.Helpers.DebugHelper.Report(ex);
            }

            return false;
        }

        /// <summary>
        /// folder.Path names the directory itself, so it is resolved without onlyParent. The
        /// returned path uses the name the provider actually gave, so a suffixed name shows up in
        /// it.
        /// </summary>
        public async Task<IFile> CreateFile(IFolder folder, string fileName, CreationCollisionOption collisionOption)
        {
            try
            {
                var parentDoc = await GetDocumentFile(folder.Path);

                if (parentDoc != null && parentDoc.IsDirectory)
                {
                    var fileType = Shared.Helpers.FileNameParser.GetContentType(System.IO.Path.GetExtension(fileName));
                    // The provider gives a taken name a " (n)" suffix, so an existing file is removed
                    // first when the collision option replaces it.
                    if (collisionOption == CreationCollisionOption.ReplaceExisting && parentDoc.FindFile(fileName) is DocumentFile existing && existing.IsFile)
                        existing.Delete();
                    var fileDoc = parentDoc.CreateFile(fileType, fileName);

                    // A failed creation gives null; the path is read back from the created document.
                    return fileDoc != null ? new FileFromPath(System.IO.Path.Combine(folder.Path, fileDoc.Name)) : null;
                }
            }
            catch (System.Exception ex)
            {
                Shared.Helpers.DebugHelper.Report(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns false for a path without a UUID segment or one that resolves to a folder; only
        /// provider documents are deleted here.
        /// </summary>
        public async Task<bool> DeleteFile(IFile file)
        {
            try
            {
                var doc = await GetDocumentFile(file.Path);
                if (doc != null && doc.IsFile)
                {
                    return doc.Delete();
                }
            }
            catch (System.Exception ex)
            {
                Shared.Helpers.DebugHelper.Report(ex);
            }

            return false;
        }

        /// <summary>
        /// Gathers candidate storage roots: the StorageManager volume paths when that call
        /// succeeds, otherwise the entries of /storage, or /mnt if /storage is missing.
        /// </summary>
        public List<string> GetExternalFolders()
        {
            var folders = new List<string>();
            try
            {
                var volumesListed = false;

                // Volume paths come from StorageManager. If that throws, volumesListed stays false and the
                // raw mount directories are listed instead.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    try
                    {
                        var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                        var storageVolumes = (activity.GetSystemService(Context.StorageService) as StorageManager).StorageVolumes;

                        foreach (var volume in storageVolumes)
                        {
                            var volumePath = GetVolumePath(volume);

                            if (volumePath != null)
                                folders.Add(volumePath);
                        }

                        volumesListed = true;
                    }
                    catch (System.Exception ex)
                    {
                        Shared.Helpers.DebugHelper.Report(ex);
                    }
                }

                if (!volumesListed)
                {
                    var storage = new Java.IO.File("/storage");
                    if (!storage.Exists())
                        storage = new Java.IO.File("/mnt");

                    // RootFileFilter decides which entries count; a null array, which Java returns
                    // when the directory can't be listed, leaves the list empty before the primary
                    // storage path is added.
                    Java.IO.File[] files = storage.ListFiles(new RootFileFilter());
                    if (files != null)
                    {
                        foreach (Java.IO.File file in files)
                        {
                            if (file.AbsolutePath != "/storage/enc_emulated")
                                folders.Add(file.AbsolutePath);
                        }
                    }
                }

                // The primary external storage path is added when absent, so the list holds it on
                // every path through the method.
                var sdCard = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                if (!folders.Contains(sdCard))
                    folders.Add(sdCard);
            }
            catch (System.Exception ex)
            {
                // On any unexpected failure the partial list is dropped and only the primary
                // external storage path is returned.
                Shared.Helpers.DebugHelper.Log(ex);
                folders.Clear();
                folders.Add(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath);
            }

            return folders;
        }

        /// <summary>
        /// The caller gets an open provider stream and must dispose it; null means the path didn't
        /// resolve to a document file or opening failed.
        /// </summary>
        public async Task<Stream> GetWriteStream(IFile file)
        {
            try
            {
                var targetDoc = await GetDocumentFile(file.Path);

                if (targetDoc != null && targetDoc.IsFile)
                {
                    var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                    var resolver = activity.ContentResolver;
                    return resolver.OpenOutputStream(targetDoc.Uri);
                }
            }
            catch (System.Exception ex)
            {
                Shared.Helpers.DebugHelper.Report(ex);
            }

            return null;
        }

        /// <summary>
        /// Three routes: both sides resolve, so the provider moves and maybe renames the document;
        /// only the source resolves, so it is copied with PCLExt and the document deleted; or only
        /// the target folder resolves, so the bytes are streamed in and the source deleted with
        /// PCLExt.
        /// </summary>
        public async Task<bool> MoveFile(IFile file, string target)
        {
            try
            {
                var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                var fileToMove = await GetDocumentFile(file.Path);

                if (fileToMove != null && fileToMove.IsFile)
                {
                    var targetDoc = await GetDocumentFile(target, true);

                    if (targetDoc != null && targetDoc.IsDirectory)
                    {
                        // A null Uri from MoveDocument falls through to return false. The moved
                        // document keeps its name, so it is renamed when the target names another.
                        var newUri = Android.Provider.DocumentsContract.MoveDocument(activity.ContentResolver, fileToMove.Uri, fileToMove.ParentFile.Uri, targetDoc.Uri);
                        if (newUri != null && fileToMove.Name != System.IO.Path.GetFileName(target))
                            newUri = Android.Provider.DocumentsContract.RenameDocument(activity.ContentResolver, newUri, System.IO.Path.GetFileName(target));

                        if (newUri != null)
                            return true;
                    }
                    else
                    {
                        // Here the target folder didn't resolve, so the copy goes through PCLExt
                        // and success depends only on deleting the source document.
                        await file.CopyAsync(target, NameCollisionOption.ReplaceExisting);
                        return fileToMove.Delete();
                    }
                }
                else
                {
                    var targetDoc = await GetDocumentFile(target, true);

                    if (targetDoc != null && targetDoc.IsDirectory)
                    {
                        var fileType = Shared.Helpers.FileNameParser.GetContentType(System.IO.Path.GetExtension(target));
                        var newFileName = System.IO.Path.GetFileName(target);
                        var fileDoc = targetDoc.CreateFile(fileType, newFileName);

                        using (var outputStream = activity.ContentResolver.OpenOutputStream(fileDoc.Uri))
                        using (var inputStream = await file.OpenAsync(PCLExt.FileStorage.FileAccess.Read))
                            await inputStream.CopyToAsync(outputStream);

                        // The source is removed only after the copy stream has been disposed, so a
                        // failed copy throws before anything is deleted.
                        await file.DeleteAsync();

                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Shared.Helpers.DebugHelper.Report(ex);
            }

            return false;
        }

        /// <summary>
        /// getPath is reached through Java reflection rather than a binding member. Null comes back
        /// below Lollipop or when the call throws, and GetExternalFolders skips null entries.
        /// </summary>
        public static string GetVolumePath(StorageVolume storageVolume)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                try
                {
                    var volumeClass = Java.Lang.Class.FromType(typeof(StorageVolume));
                    var method = volumeClass.GetMethod("getPath");

                    return (string)method.Invoke(storageVolume);
                }
                catch (System.Exception ex)
                {
                    Shared.Helpers.DebugHelper.Report(ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Works only from API 24 (N) upward and returns null below it. With onlyParent the last
        /// segment is dropped, so "Music/Album/song.mp3" under the volume becomes ["Music","Album"]
        /// and the request targets the folder.
        /// </summary>
        async Task<DocumentFile> GetDocumentFile(string path, bool onlyParent = false)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                try
                {
                    var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                    var storageManager = activity.GetSystemService(Context.StorageService) as StorageManager;
                    var storageVolumes = storageManager.StorageVolumes;
                    // A path with no UUID-shaped segment, such as "/storage/emulated/0/Music",
                    // returns null without starting any activity.
                    var targetStorageVolumeUuid = GetUuid(path);

                    if (targetStorageVolumeUuid != null)
                    {
                        SplitFilePath = GetRelativeTree(path);
                        if (onlyParent && SplitFilePath.Count > 0)
                            SplitFilePath.RemoveAt(SplitFilePath.Count - 1);

                        foreach (var storageVolume in storageVolumes)
                        {
                            // Compared ignoring case, though GetUuid only yields uppercase
                            // segments.
                            if (string.Equals(storageVolume.Uuid, targetStorageVolumeUuid, StringComparison.OrdinalIgnoreCase))
                            {
                                // From Android Q onward the open-document-tree intent is used;
                                // earlier versions use CreateAccessIntent with a null directory,
                                // which asks for the whole volume.
                                var intent = Build.VERSION.SdkInt >= BuildVersionCodes.Q ? storageVolume.CreateOpenDocumentTreeIntent()
                                                                                          : storageVolume.CreateAccessIntent(null);
                                DocumentTaskCompletionSource = new TaskCompletionSource<DocumentFile>();
                                // The request code must match the one the activity-result handler
                                // checks before completing DocumentTaskCompletionSource.
                                activity.StartActivityForResult(intent, MainApplication.DocumentRequestId);

                                // The operation stays suspended here until the completion source
                                // is set from outside; if no volume matches the UUID, the loop
                                // ends and null is returned.
                                return await DocumentTaskCompletionSource.Task;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Shared.Helpers.DebugHelper.Report(ex);
                }
            }

            return null;
        }

        List<string> GetRelativeTree(string path)
        {
            // Rebuilds the external folder list on every call, which on the fallback route means
            // listing the mount directory again.
            var externalPath = REALShufflePlayer.Forms.Helpers.FileSystemHelper.GetRelativePathToExternal(path, GetExternalFolders());
            return new List<string>(externalPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Returns the first segment that matches the pattern, e.g. "/storage/1A2B-3C4D/Music"
        /// gives "1A2B-3C4D", or null when no segment matches.
        /// </summary>
        string GetUuid(string path)
        {
            var treeParts = path.Split(new char[] { '/' });

            foreach (var part in treeParts)
            {
                var match = Regex.Match(part, UuidPattern);
                if (match.Success)
                    return match.Value;
            }

            return null;
        }

        #endregion Methods
    }
}
