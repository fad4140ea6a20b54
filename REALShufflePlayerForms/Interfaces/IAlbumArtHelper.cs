/*
 * Declares async album-art access for a SongF: the cover as a MemoryStream, platform-typed cover
 * or placeholder objects, and bytes built from a named stream.
 */
using REALShufflePlayer.Forms.Models;
using System.IO;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface IAlbumArtHelper
    {
        Task<MemoryStream> GetAlbumArt(SongF song);
        Task<object> GetPlatformSpecificAlbumArtData(SongF song);
        Task<byte[]> GetBitmapFromStream(string fileName, Stream stream);
        Task<object> GetPlatformSpecificPlaceholderCover();
    }
}
