/*
 * Decides whether a song passes a list's filter. Matches requires the search, rating, age and
 * duration tests all to pass, and each test lets every song through when its filter is empty or
 * zero. The age and duration tests turn the filter's numeric value into a bound through the static
 * tables.
 */
using System;

namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// What a list shows: songs whose title, artist or album holds the search text, with the
    /// rating, age and length asked for.
    /// </summary>
    public class SongFilter
    {
        /// <summary>
        /// Ages of the TimeFilter values from OneDay on: days up to TwoWeeks, then months.
        /// </summary>
        private static readonly int[] s_days = { 1, 3, 7, 14 };
        /// <summary>
        /// Value n from 5 on uses s_months[n - 5]: value 6 gives 3 months.
        /// </summary>
        private static readonly int[] s_months = { 1, 3, 6, 12, 18, 24, 30, 36, 42, 48, 54, 60, 120 };

        /// <summary>
        /// Bounds of the DurationFilter values, the "less than" ones first, then the "more than"
        /// ones.
        /// </summary>
        private static readonly int[] s_minutes = { 1, 2, 3, 4, 5, 10, 30, 45, 60 };

        public SongFilter(string searchString, LikeFilter likeFilter, TimeFilter timeFilter, DurationFilter durationFilter)
        {
            SearchString = searchString;
            LikeFilter = likeFilter;
            TimeFilter = timeFilter;
            DurationFilter = durationFilter;
        }

        public string SearchString { get; set; }
        public LikeFilter LikeFilter { get; set; }
        public TimeFilter TimeFilter { get; set; }
        public DurationFilter DurationFilter { get; set; }

        public bool Matches(Song song)
        {
            return MatchesSearch(song) && MatchesRating(song.Rating) && MatchesAge(song.Date) && MatchesDuration(song.Duration);
        }

        private bool MatchesSearch(Song song)
        {
            // An empty search shows every song, and null fields never match.
            return string.IsNullOrEmpty(SearchString)
                   || Contains(song.Title) || Contains(song.Artist) || Contains(song.Album);
        }

        private bool Contains(string text)
        {
            // This is a culture-aware, case-insensitive substring test.
            return text != null && text.IndexOf(SearchString, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        private bool MatchesRating(LikeFilter rating)
        {
            switch (LikeFilter)
            {
                case LikeFilter.NotRated:
                    // A song with rating 0 (All, None, Undefined) counts as not rated too.
                    return rating == LikeFilter.All || rating == LikeFilter.NotRated;
                case LikeFilter.Like:
                case LikeFilter.Dislike:
                    return rating == LikeFilter;
                default:
                    // All and RegularOrBetter do not narrow by rating.
                    return true;
            }
        }

        private bool MatchesAge(DateTime date)
        {
            // Value 0 passes every date. A value n from 1 to 4 counts back s_days[n - 1] days from
            // the local clock, so 3 gives 7 days.
            int index = (int)TimeFilter - 1;
            if (index < 0)
            {
                return true;
            }

            DateTime now = DateTime.Now;
            DateTime oldest = index < s_days.Length ? now.AddDays(-s_days[index]) : now.AddMonths(-s_months[index - s_days.Length]);
            // The bound is inclusive.
            return date >= oldest;
        }

        private bool MatchesDuration(TimeSpan duration)
        {
            // Values 1 to 9 ask for less than s_minutes[n - 1] minutes, and 10 to 18 ask for more
            // than s_minutes[n - 10]. So 3 gives under 3 minutes and 12 gives over 3 minutes; both
            // bounds are strict.
            int index = (int)DurationFilter - 1;
            if (index < 0)
            {
                return true;
            }

            return index < s_minutes.Length
                ? duration < TimeSpan.FromMinutes(s_minutes[index])
                : duration > TimeSpan.FromMinutes(s_minutes[index - s_minutes.Length]);
        }
    }
}
