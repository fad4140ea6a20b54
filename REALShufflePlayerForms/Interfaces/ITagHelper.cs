/*
 * Declares reading a file's tag information, with album art included only on request.
 */
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Models;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface ITagHelper
    {
        Task<TagInfo> GetTagInfo(IFile file, bool includeAlbumArt);
	}
}
