/*
 * Less* values cap the length, and More* values set a floor.
 */
namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// Song length bounds; the values follow MainViewModel.DurationFilters.
    /// </summary>
    public enum DurationFilter
    {
        /// <summary>
        /// Only None is numbered explicitly; the rest count on from it, so Less60Minutes is 9 and
        /// More60Minutes is 18. Inserting a member renumbers every later one.
        /// </summary>
        None = 0,
        Less1Minute,
        Less2Minutes,
        Less3Minutes,
        Less4Minutes,
        Less5Minutes,
        Less10Minutes,
        Less30Minutes,
        Less45Minutes,
        Less60Minutes,
        More1Minute,
        More2Minutes,
        More3Minutes,
        More4Minutes,
        More5Minutes,
        More10Minutes,
        More30Minutes,
        More45Minutes,
        More60Minutes
    }
}
