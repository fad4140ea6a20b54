namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// A song's rating and the list's rating filter. Values 0 to 3 follow the filter picker's
    /// items; stored as int.
    /// </summary>
    public enum LikeFilter
    {
        All = 0,
        None = All,
        Undefined = All,
        NotRated = 1,
        Like = 2,
        Dislike = 3,
        /// <summary>
        /// No rating decision: a pending rating wait keeps the song's rating.
        /// </summary>
        RegularOrBetter = 4
    }
}
