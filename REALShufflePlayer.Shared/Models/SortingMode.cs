namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// Stored as int. The field names equal SongF's Mapped* suffixes, which name the grid columns.
    /// </summary>
    public enum SortingMode
    {
        None = 0,
        Title,
        Artist,
        Album,
        Duration,
        Bitrate,
        Date,
        Path,
        PlayCount,
        Recent
    }
}
