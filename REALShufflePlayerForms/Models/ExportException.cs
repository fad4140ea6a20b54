using System;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// A song that could not be copied, moved or downloaded, and why.
    /// </summary>
    public class ExportException : Exception
    {
        public ExportException(Exception innerException, SongF failedSong, string reason) : base(reason, innerException)
        {
            FailedSong = failedSong;
            Reason = reason;
        }

        public SongF FailedSong { get; }

        public string Reason { get; }
    }
}
