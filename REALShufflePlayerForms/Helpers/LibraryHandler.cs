using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Services;
using Xamarin.Essentials;

namespace REALShufflePlayer.Forms.Helpers
{
    /// <summary>
    /// Copies and downloads of songs. A song that fails is added to the errors, with the reason.
    /// </summary>
    public static class LibraryHandler
    {
        /// <summary>
        /// Copies a local song's file into the folder, or downloads a streamed song into it.
        /// </summary>
        public static async Task ExportSongToFolder(SongF song, IFolder folder, List<ExportException> errors)
        {
            try
            {
                if (!song.IsRemote)
                {
                    var file = await song.GetFile();
                    await FileSystemHelper.CopyFile(file, Path.Combine(folder.Path, file.Name));
                    return;
                }

                var content = await song.GetUriAndAuthToken();
                var target = await FileSystemHelper.CreateFile(folder, GetFileName(song, content.ContentType), CreationCollisionOption.ReplaceExisting);
                using (var stream = await FileSystemHelper.GetWriteStream(target))
                {
                    await DownloadService.Instance.DownloadLargeFile(new Uri(content.Uri), stream, null, null);
                }
            }
            catch (Exception e)
            {
                DebugHelper.Log(e);
                errors.Add(new ExportException(e, song, e.Message));
            }
        }

        /// <summary>
        /// Hands a web song's address to the browser, which downloads it.
        /// </summary>
        public static async Task ExportSongToDownload(SongF song, List<ExportException> errors, bool viaBrowser)
        {
            try
            {
                if (viaBrowser)
                {
                    await Launcher.OpenAsync(new Uri(song.Path));
                }
            }
            catch (Exception e)
            {
                DebugHelper.Log(e);
                errors.Add(new ExportException(e, song, e.Message));
            }
        }

        private static string GetFileName(SongF song, string contentType)
        {
            string name = song.ToString();
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }

            return name + (contentType == "audio/mp4" ? ".m4a" : ".mp3");
        }
    }
}
