/*
 * Copies metadata from a OneDrive item, a Google Drive file or a YouTube video into a
 * caller-supplied Song, setting its source type, ids, title, artist, duration, bitrate, path and
 * date. Each method writes into the Song in place and returns true. If any step throws, the
 * exception goes to DebugHelper.Report and the method returns false. Fields assigned before the
 * throw keep their new values.
 */
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Models.Api;
using REALShufflePlayer.Shared.Services;
using Microsoft.Graph;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace REALShufflePlayer.Shared.Helpers
{
    public static class SongHelper
    {
        public static bool SetSongFromOneDrive(DriveItem item, Song song)
        {
            try
            {
                // Duration is in milliseconds; null becomes zero. A null Audio facet throws here
                // and ends in the catch.
                var duration = item.Audio.Duration == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds((long)item.Audio.Duration);
                var bitrate = (int?)item.Audio.Bitrate ?? 0;
                DateTime date = item.CreatedDateTime?.DateTime ?? DateTime.MinValue;
                var path = item.ParentReference.Path + "/" + item.Name;
                // Drops the first 12 characters of the combined parent path and name. A string
                // shorter than 12 throws, so the method returns false.
                path = path.Remove(0, 12);

                song.Type = SongListType.OneDrive;
                song.UniqueId = item.Id;
                // An empty tag title falls back to the file name without its extension.
                song.Title = string.IsNullOrEmpty(item.Audio.Title) ? Path.GetFileNameWithoutExtension(item.Name) : item.Audio.Title;
                song.Artist = item.Audio.Artist;
                song.Album = item.Audio.Album;
                song.Duration = duration;
                song.Bitrate = bitrate;
                song.Token = item.Id;
                song.Path = path;
                song.Date = date;
                song.DriveId = item.ParentReference.DriveId;

                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.Report(ex, "Couldn't set song from OneDrive: " + item.Name);
                return false;
            }
        }

        public static bool SetSongFromGoogle(GoogleDriveFile item, Song song)
        {
            try
            {
                // Hacky estimated bitrate from filetype
                int bitrate = 320;
                // The wav check runs after the flac check, so a MIME type containing both gets
                // 1411.
                if (item.MimeType.Contains("flac"))
                    bitrate = 920;
                if (item.MimeType.Contains("wav"))
                    bitrate = 1411;

                // Bytes divided by 1024 give kilobytes, times 8 give kilobits, divided by kbps
                // give seconds. For example, 5,242,880 bytes at 320 gives 5120 × 8 / 320 = 128
                // seconds.
                TimeSpan duration = TimeSpan.FromSeconds(((((item.Size / 1024.0) * 8) / bitrate)));
                DateTime date = item.CreatedTime;
                var path = item.WebViewLink;
                var titlename = Path.GetFileNameWithoutExtension(item.Name);
                // The parsed title and artist are used when non-empty. Otherwise the title falls
                // back to the bare file name and the artist to null.
                var titleparser = new FileNameParser(titlename, false);

                song.Type = SongListType.GoogleDrive;
                song.UniqueId = item.Id;
                song.Title = string.IsNullOrEmpty(titleparser.Title) ? titlename : titleparser.Title;
                song.Artist = string.IsNullOrEmpty(titleparser.Artist) ? null : titleparser.Artist;
                song.Duration = duration;
                song.Bitrate = bitrate;
                song.Token = item.Id;
                song.Path = path;
                song.Date = date;

                return true;
            }
            catch (Exception ex)
            {
                DebugHelper.Report(ex, "Couldn't set song from Google: " + item.Name);
                return false;
            }
        }

        [Localizable(false)]
        [SuppressMessage("Globalization", "CA1307:Specify StringComparison for clarity", Justification = "<Pending>")]
        public static bool SetSongFromYouTube(YouTubeVideoInfo item, Song song)
        {
            try
            {
                // The playlist id is appended only when present, so the link keeps its playlist
                // context.
                string path = string.IsNullOrEmpty(item.PlaylistId) ? "https://www.youtube.com/watch?v=" + item.Id : "https://www.youtube.com/watch?v=" + item.Id + "&list=" + item.PlaylistId;
                var titleparser = new FileNameParser(item.Title, false);

                song.Type = SongListType.YouTube;
                song.UniqueId = item.Id;
                song.ThumbnailUri = item.ThumbnailUri;
                song.Title = string.IsNullOrEmpty(titleparser.Title) ? item.Title : titleparser.Title;
                song.Artist = string.IsNullOrEmpty(titleparser.Artist) ? null : titleparser.Artist;
                song.Duration = item.Duration;
                // A bitrate of zero is replaced with 160.
                song.Bitrate = item.Bitrate == 0 ? 160 : item.Bitrate;
                song.Path = path;
                song.Date = item.PublishTime;

                return true;
            }
            catch (Exception ex)
            {
                // The video id is logged, since it is the field used to identify the item.
                DebugHelper.Report(ex, "Couldn't set song from YouTube: " + item.Id);
                return false;
            }
        }
    }
}
