// Stand-in for PCLExt.FileStorage: files and folders on the real disk through System.IO.
// Host setting: PCLExt.FileStorage.Folders.FolderPaths.AppData is the app's private folder
// (default "data" under the current directory); DocumentsRootFolder is that folder and
// LocalRootFolder its ".local/share" subfolder, as on Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PCLExt.FileStorage.Files;
using PCLExt.FileStorage.Folders;

namespace PCLExt.FileStorage
{
    public enum CreationCollisionOption
    {
        ReplaceExisting
    }

    public enum NameCollisionOption
    {
        ReplaceExisting
    }

    public enum FileAccess
    {
        Read,
        ReadAndWrite
    }

    public enum FolderSearchOption
    {
        TopFolderOnly,
        AllFolders
    }

    public interface IFile
    {
        string Name { get; }
        string Path { get; }
        bool Exists { get; }
        DateTime CreationTime { get; }

        Task<Stream> OpenAsync(FileAccess fileAccess);
        Task CopyAsync(string newPath, NameCollisionOption collisionOption);
        Task MoveAsync(string newPath, NameCollisionOption collisionOption);
        void Rename(string newName, NameCollisionOption collisionOption);
        void Delete();
        Task DeleteAsync();
    }

    public interface IFolder
    {
        string Name { get; }
        string Path { get; }

        IList<IFile> GetFiles(string searchPattern = "*", FolderSearchOption searchOption = FolderSearchOption.TopFolderOnly);
        IList<IFolder> GetFolders();
        Task<IList<IFile>> GetFilesAsync(string searchPattern = "*", FolderSearchOption searchOption = FolderSearchOption.TopFolderOnly);
        Task<IList<IFolder>> GetFoldersAsync();
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option);
    }

    public abstract class BaseFile : IFile
    {
        protected BaseFile(string path)
        {
            Path = path;
        }

        public string Name => System.IO.Path.GetFileName(Path);
        public string Path { get; private set; }
        public bool Exists => File.Exists(Path);
        public DateTime CreationTime => File.GetCreationTime(Path);

        /// <summary>
        /// Opens the existing file without truncating it.
        /// </summary>
        public Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            Stream stream = fileAccess == FileAccess.Read
                ? File.Open(Path, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite)
                : File.Open(Path, FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.Read);
            return Task.FromResult(stream);
        }

        /// <summary>
        /// The collision option is ignored and any file already at newPath is overwritten. That
        /// matches ReplaceExisting, the only value in this stub's enum; the library's enum has
        /// other choices as well.
        /// </summary>
        public Task CopyAsync(string newPath, NameCollisionOption collisionOption)
        {
            return Task.Run(() => File.Copy(Path, newPath, true));
        }

        /// <summary>
        /// This also ignores the option. MoveTo deletes any file already at the target before
        /// moving, and Rename goes through MoveTo too, so both act as ReplaceExisting whatever is
        /// passed.
        /// </summary>
        public Task MoveAsync(string newPath, NameCollisionOption collisionOption)
        {
            return Task.Run(() => MoveTo(newPath));
        }

        public void Rename(string newName, NameCollisionOption collisionOption)
        {
            MoveTo(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), newName));
        }

        public void Delete()
        {
            File.Delete(Path);
        }

        public Task DeleteAsync()
        {
            return Task.Run(Delete);
        }

        private void MoveTo(string newPath)
        {
            if (File.Exists(newPath))
                File.Delete(newPath);
            File.Move(Path, newPath);
            Path = newPath;
        }
    }

    public abstract class BaseFolder : IFolder
    {
        protected BaseFolder(string path)
        {
            Path = path;
        }

        public string Name => System.IO.Path.GetFileName(Path);
        public string Path { get; }

        public IList<IFile> GetFiles(string searchPattern = "*", FolderSearchOption searchOption = FolderSearchOption.TopFolderOnly)
        {
            var option = searchOption == FolderSearchOption.AllFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            return Directory.GetFiles(Path, searchPattern, option).OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => (IFile)new FileFromPath(p)).ToList();
        }

        public IList<IFolder> GetFolders()
        {
            return Directory.GetDirectories(Path).OrderBy(p => p, StringComparer.Ordinal)
                .Select(p => (IFolder)new FolderFromPath(p)).ToList();
        }

        public Task<IList<IFile>> GetFilesAsync(string searchPattern = "*", FolderSearchOption searchOption = FolderSearchOption.TopFolderOnly)
        {
            return Task.Run(() => GetFiles(searchPattern, searchOption));
        }

        public Task<IList<IFolder>> GetFoldersAsync()
        {
            return Task.Run(GetFolders);
        }

        /// <summary>
        /// The option is ignored, and File.Create empties a file that already exists, as
        /// ReplaceExisting would.
        /// </summary>
        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            var path = System.IO.Path.Combine(Path, desiredName);
            File.Create(path).Dispose();
            return Task.FromResult<IFile>(new FileFromPath(path));
        }
    }
}

namespace PCLExt.FileStorage.Files
{
    public class FileFromPath : BaseFile
    {
        public FileFromPath(string path) : base(path)
        {
        }
    }
}

namespace PCLExt.FileStorage.Folders
{
    /// <summary>
    /// The host's setting for the app's private folder.
    /// </summary>
    public static class FolderPaths
    {
        public static string AppData { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "data");
    }

    /// <summary>
    /// The parts are joined with '/', so the pieces of a split absolute path give it back.
    /// </summary>
    public class FolderFromPath : BaseFolder
    {
        public FolderFromPath(params string[] paths) : base(Normalize(string.Join("/", paths)))
        {
        }

        internal static string Normalize(string path)
        {
            var full = System.IO.Path.GetFullPath(path);
            return full.Length > 1 ? full.TrimEnd('/', '\\') : full;
        }
    }

    public class DocumentsRootFolder : BaseFolder
    {
        public DocumentsRootFolder() : base(Directory.CreateDirectory(FolderFromPath.Normalize(FolderPaths.AppData)).FullName)
        {
        }
    }

    public class LocalRootFolder : BaseFolder
    {
        public LocalRootFolder() : base(Directory.CreateDirectory(System.IO.Path.Combine(FolderFromPath.Normalize(FolderPaths.AppData), ".local", "share")).FullName)
        {
        }
    }
}
