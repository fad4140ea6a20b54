/*
 * Reads and writes audio metadata for files reached through the IFile abstraction, running TagLib
 * over a stream wrapper instead of a file path. GetTagInfo opens the file for reading and copies
 * the tag fields into a TagInfo, turning nulls into empty strings, and can also load album art.
 * TagLib format and corruption errors come back as TagException. SaveTagInfo gets a read-write
 * stream from GetWriteStream, maps TagInfo back onto the tag, replaces or clears the cover art,
 * then saves through that same stream.
 */
using System;
using System.IO;
using REALShufflePlayer.Forms.Interfaces;
using PCLExt.FileStorage;
using Android.Runtime;
using TagLib;
using System.Threading.Tasks;
using System.Net.Http;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Helpers;

[assembly: Xamarin.Forms.Dependency(typeof(REALShufflePlayer.Forms.Droid.Dependencies.TagHelper))]
namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    /// <summary>
    /// Keeps all members from being stripped by the Xamarin linker, since the class is only reached
    /// through the Dependency attribute.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TagHelper : ITagHelper
    {
        /// <summary>
        /// One client shared by every save; it is used only to download cover art from a URI.
        /// </summary>
        private static readonly HttpClient s_http = new HttpClient();

        public async Task<TagInfo> GetTagInfo(IFile file, bool includeAlbumArt)
        {
            var tagInfo = new TagInfo();

            try
            {
                using (var stream = await file.OpenAsync(PCLExt.FileStorage.FileAccess.Read))
                {
                    // A null write stream makes this abstraction read-only, and TagLib picks the
                    // format from the file name.
                    var streamAbstraction = new StreamFileAbstraction(file.Name, stream, null);

                    using (var tagFile = TagLib.File.Create(streamAbstraction))
                    {
                        var tags = tagFile.Tag;

                        tagInfo.Artist = tags.JoinedPerformers ?? string.Empty;
                        tagInfo.Title = tags.Title ?? string.Empty;
                        tagInfo.Album = tags.Album ?? string.Empty;
                        tagInfo.Track = tags.Track;
                        // TagLib uses 0 for "no year", so 0 becomes an empty string, while 1999
                        // becomes "1999".
                        tagInfo.Year = tags.Year != 0 ? tags.Year.ToString() : string.Empty;
                        tagInfo.Genre = tags.JoinedGenres ?? string.Empty;
                        tagInfo.AlbumArtist = tags.JoinedAlbumArtists ?? string.Empty;
                        tagInfo.Duration = tagFile.Properties.Duration;
                        tagInfo.Bitrate = tagFile.Properties.AudioBitrate;

                        if (includeAlbumArt)
                        {
                            var albumArtHelper = new AlbumArtHelper();
                            // Art is read while tagFile and its stream are still open, because it
                            // comes from the same parsed file.
                            tagInfo.AlbumArt = await albumArtHelper.GetBitmapFromTagLibFile(tagFile);
                        }
                    }
                }
            }
            catch (UnsupportedFormatException ex)
            {
                // The file name is added to the message and the TagLib exception is kept as the
                // inner exception.
                throw new TagException("Unsupported format: " + file.Name, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Only the message text of the original exception is carried over, prefixed with a
                // localized string.
                throw new Exception(Strings.Access_to_file_denied__ + ex.Message);
            }
            catch (CorruptFileException ex)
            {
                throw new TagException("Corrupt file: " + file.Name, ex);
            }

            return tagInfo;
        }

        public async Task SaveTagInfo(IFile file, TagInfo tagInfo, bool updateAlbumArt, Uri albumArtUri, Func<Stream> albumArtStream, bool deleteAlbumArt)
        {
            using (var writeStream = await GetWriteStream(file))
            {
                // Passing the same stream for reading and writing lets TagLib rewrite the file in
                // place.
                var streamAbstraction = new StreamFileAbstraction(file.Name, writeStream, writeStream);

                using (var tagFile = TagLib.File.Create(streamAbstraction))
                {
                    // A failed parse leaves year at 0, so a Year of "abc" clears the year tag.
                    uint.TryParse(tagInfo.Year, out uint year);

                    // Splitting does no trimming, so "A, B;C" becomes "A", " B" and "C", and an
                    // empty field becomes null, which clears the tag.
                    tagFile.Tag.Performers = string.IsNullOrEmpty(tagInfo.Artist) ? null : tagInfo.Artist.Split(',', ';');
                    tagFile.Tag.Title = string.IsNullOrEmpty(tagInfo.Title) ? null : tagInfo.Title;
                    tagFile.Tag.Album = string.IsNullOrEmpty(tagInfo.Album) ? null : tagInfo.Album;
                    tagFile.Tag.Track = tagInfo.Track;
                    tagFile.Tag.Year = string.IsNullOrEmpty(tagInfo.Year) ? 0 : year;
                    tagFile.Tag.Genres = string.IsNullOrEmpty(tagInfo.Genre) ? null : tagInfo.Genre.Split(',', ';');
                    tagFile.Tag.AlbumArtists = string.IsNullOrEmpty(tagInfo.AlbumArtist) ? null : tagInfo.AlbumArtist.Split(',', ';');

                    // Album Art
                    if (updateAlbumArt)
                    {
                        // Deleting takes priority; after that a stream source beats a URI, and if
                        // neither is given the existing art stays.
                        if (deleteAlbumArt)
                        {
                            // An empty array removes every embedded picture.
                            tagFile.Tag.Pictures = new IPicture[0];
                        }
                        else if (albumArtStream != null)
                        {
                            // The factory is called here and its stream is read fully into bytes.
                            var picture = new Picture(new ByteVector(albumArtStream().StreamToByteArray()));
                            // The picture is wrapped as an ID3v2 front-cover frame and replaces
                            // all existing pictures.
                            var frame = new TagLib.Id3v2.AttachmentFrame(picture)
                            {
                                Type = PictureType.FrontCover,
                            };

                            tagFile.Tag.Pictures = new IPicture[]
                            {
                                frame
                            };
                        }
                        else if (albumArtUri != null)
                        {
                            byte[] data;

                            // An error status throws, so an error page never becomes the cover.
                            using (var imageResponse = await s_http.GetAsync(albumArtUri))
                                data = await imageResponse.EnsureSuccessStatusCode().Content.ReadAsByteArrayAsync();

                            // These are the same steps as the stream branch, using the downloaded
                            // bytes.
                            var picture = new Picture(new ByteVector(data));
                            var frame = new TagLib.Id3v2.AttachmentFrame(picture)
                            {
                                Type = PictureType.FrontCover,
                            };

                            tagFile.Tag.Pictures = new IPicture[]
                            {
                                frame
                            };
                        }
                    }

                    Shared.Helpers.DebugHelper.Log("Saving tag: " + tagFile.Name);

                    // This has to run before the using blocks dispose the stream, or the changes
                    // would not be written.
                    tagFile.Save();

                    Shared.Helpers.DebugHelper.Log("Saved tag: " + tagFile.Name);
                }
            }
        }

        private async Task<Stream> GetWriteStream(IFile file)
        {
            Stream writeStream;

            // Get the file's write stream
            try
            {
                // The first attempt is a direct read-write open of the file.
                writeStream = await file.OpenAsync(PCLExt.FileStorage.FileAccess.ReadAndWrite);
            }
            catch (UnauthorizedAccessException ex)
            {
                // When access is denied, the error is reported and FileSystemHelper is asked for a
                // stream instead.
                Shared.Helpers.DebugHelper.Report(ex);

                var fileSystemHelper = new FileSystemHelper();
                writeStream = await fileSystemHelper.GetWriteStream(file);
            }

            // The fallback can return null, and that is turned into an exception here.
            if (writeStream == null)
            {
                throw new Exception("The app is not permittted to write to the file: " + file.Path);
            }

            return writeStream;
        }
    }
}
