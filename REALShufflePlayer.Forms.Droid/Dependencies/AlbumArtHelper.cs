/*
 * Reads the first picture embedded in a song's tags. GetAlbumArt opens the song's file,
 * GetBitmapFromStream lets TagLib parse the open stream, and GetBitmapFromTagLibFile takes the
 * picture bytes. The result comes back wrapped in a MemoryStream or, for the notification, decoded
 * into an Android Bitmap. A missing file, an unsupported format, a corrupt file or a file without
 * pictures all yield null, and the launcher icon serves as the placeholder cover.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Models;
using TagLib;
using Xamarin.Forms;

[assembly: Dependency(typeof(REALShufflePlayer.Forms.Droid.Dependencies.AlbumArtHelper))]
namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    /// <summary>
    /// Cover art embedded in the tags of local files. Remote songs have none here; their
    /// thumbnail URI is used instead.
    /// </summary>
    public class AlbumArtHelper : IAlbumArtHelper
    {
        public async Task<MemoryStream> GetAlbumArt(SongF song)
        {
            var file = await song.GetFile();

            if (file == null || !file.Exists)
                return null;

            using (var stream = await file.OpenAsync(PCLExt.FileStorage.FileAccess.Read))
            {
                // The bytes are copied out as an array before the file stream is disposed, so the
                // returned MemoryStream stays readable after this block.
                var data = await GetBitmapFromStream(file.Name, stream);
                return data == null ? null : new MemoryStream(data);
            }
        }

        /// <summary>
        /// The notification takes a Bitmap.
        /// </summary>
        public async Task<object> GetPlatformSpecificAlbumArtData(SongF song)
        {
            using (var stream = await GetAlbumArt(song))
            {
                return stream == null ? null : BitmapFactory.DecodeStream(stream);
            }
        }

        public async Task<byte[]> GetBitmapFromStream(string fileName, Stream stream)
        {
            try
            {
                // The file name is passed so TagLib can choose a parser by its extension; the null
                // write stream keeps the file read-only.
                using (var tagFile = TagLib.File.Create(new StreamFileAbstraction(fileName, stream, null)))
                {
                    return await GetBitmapFromTagLibFile(tagFile);
                }
            }
            catch (UnsupportedFormatException)
            {
                return null;
            }
            catch (CorruptFileException)
            {
                return null;
            }
        }

        /// <summary>
        /// The first embedded picture, or null when there is none.
        /// </summary>
        public Task<byte[]> GetBitmapFromTagLibFile(TagLib.File file)
        {
            return Task.FromResult(file.Tag.Pictures.FirstOrDefault()?.Data.Data);
        }

        public Task<object> GetPlatformSpecificPlaceholderCover()
        {
            return Task.FromResult<object>(BitmapFactory.DecodeResource(Android.App.Application.Context.Resources, Resource.Drawable.ic_launcher));
        }
    }
}
