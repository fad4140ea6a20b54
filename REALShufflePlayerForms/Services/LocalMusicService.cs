using PCLExt.FileStorage;
using PCLExt.FileStorage.Folders;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace REALShufflePlayer.Forms.Services
{
    /// <summary>
    /// A service to retrieve items from local folders
    /// </summary>
    public static class LocalMusicService
    {
        /// <summary> Gets all files in <paramref name="folderToken"/> </summary>
        /// <returns>
        /// Files and folders each file resides in;
        /// The exception thrown when an error occurs
        /// </returns>
        public static IEnumerable<ValueOrException<List<(IFile file, List<string> folders)>>> GetItems(string folderToken) => GetItems(new FolderFromPath(folderToken));

        /// <summary> Breadth-first search for audio files </summary>
        /// <returns>
        /// Files and folders each file resides in;
        /// The exception thrown when an error occurs
        /// </returns>
        public static IEnumerable<ValueOrException<List<(IFile file, List<string> folders)>>> GetItems(IFolder rootFolder)
        {
            // Requests carry each folder with the chain of folder names from the root, so nested
            // results know their path without walking back up.
            var requests = new Queue<(IFolder folder, List<string> folders)>();
            (IFolder folder, List<string> folders) request = (rootFolder, new List<string>());
            requests.Enqueue(request);

            while (requests.Count > 0)
            {
                // Dequeuing from the front makes the walk breadth-first: every folder at one depth
                // is yielded before any folder below it.
                var (folder, folders) = requests.Dequeue();

                // One result is yielded per folder, even on failure, so one unreadable folder does
                // not stop the rest of the scan.
                Exception exception = null;
                var list = new List<(IFile file, List<string> folders)>();
                try
                {
                    var files = folder.GetFiles();
                    foreach (var file in files)
                    {
                        // The extension match ignores case, so ".MP3" and ".mp3" are treated
                        // alike.
                        if (SongListF.SupportedAudio.Contains(file.GetExtension(), StringComparer.OrdinalIgnoreCase))
                        {
                            // Each path list is copied before the name is added, so sibling
                            // entries never share or mutate the parent's list.
                            var currentFolders = new List<string>(folders) { file.Name };
                            list.Add((file, currentFolders));
                        }
                    }

                    var subFolders = folder.GetFolders();
                    foreach (var f in subFolders)
                    {
                        var currentFolders = new List<string>(folders) { f.Name };
                        requests.Enqueue((f, currentFolders));
                    }
                }
                catch (Exception ex)
                {
                    // The log names the root path, not the folder that failed; the exception
                    // carries the detail.
                    DebugHelper.Log($"Couldn't get items for folder: {rootFolder.Path}: {ex}");
                    exception = ex;
                }

                // If GetFiles throws, the list is empty; if GetFolders throws, the files found so
                // far are still returned along with the exception.
                yield return new ValueOrException<List<(IFile, List<string>)>>(list, exception);
            }
        }
    }
}
