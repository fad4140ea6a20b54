namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// Whether a song's source can be reached.
    /// </summary>
    public enum SongAccess
    {
        Present = 0,
        /// <summary>
        /// The local file is missing.
        /// </summary>
        NotPresent,
        FileMissing = NotPresent,
        /// <summary>
        /// The online source no longer has the song.
        /// </summary>
        NotFound,
        /// <summary>
        /// The online source cannot be reached.
        /// </summary>
        NotFoundIOError
    }
}
