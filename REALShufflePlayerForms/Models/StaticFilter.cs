using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// The song grid's row filter: the filter of the list shown.
    /// </summary>
    public static class StaticFilter
    {
        public static bool FilterPredicate(object record)
        {
            var filter = PlaybackController.Instance.Songs?.Filter;
            return !(record is Song song) || filter == null || filter.Matches(song);
        }
    }
}
