using System.IO;

namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    /// <summary>
    /// Lets TagLib read and write tags through streams that are already open (files reached
    /// through PCLExt or the storage access framework have no usable path). A null write stream
    /// makes it read-only. The caller owns the streams, so TagLib does not close them.
    /// </summary>
    public class StreamFileAbstraction : TagLib.File.IFileAbstraction
    {
        public StreamFileAbstraction(string name, Stream readStream, Stream writeStream)
        {
            Name = name;
            ReadStream = readStream;
            WriteStream = writeStream;
        }

        public string Name { get; }

        public Stream ReadStream { get; }

        public Stream WriteStream { get; }

        public void CloseStream(Stream stream)
        {
        }
    }
}
