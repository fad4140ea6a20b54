/*
 * Declares async file operations on PCLExt.FileStorage IFile and IFolder objects. Copy, move and
 * delete report success as bool, and creation takes a collision option.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using PCLExt.FileStorage;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface IFileSystemHelper
    {
        Task<bool> CopyFile(IFile file, string target);
        Task<bool> MoveFile(IFile file, string target);
        Task<bool> DeleteFile(IFile file);
        Task<IFile> CreateFile(IFolder folder, string fileName, CreationCollisionOption collisionOption);
        Task<Stream> GetWriteStream(IFile file);
        List<string> GetExternalFolders();
    }
}
