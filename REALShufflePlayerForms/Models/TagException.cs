using System;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// The file's tags cannot be read: an unsupported or corrupt file.
    /// </summary>
    public class TagException : Exception
    {
        public TagException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
