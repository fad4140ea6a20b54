using Java.IO;

namespace REALShufflePlayer.Forms.Droid.Models
{
    /// <summary>
    /// Accepts the readable folders directly below a storage mount point (/storage or /mnt),
    /// which are the storage roots a user can pick music from.
    /// </summary>
    public class RootFileFilter : Java.Lang.Object, IFileFilter
    {
        public bool Accept(File file)
        {
            return file.IsDirectory && file.CanRead();
        }
    }
}
