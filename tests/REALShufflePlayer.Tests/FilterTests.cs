/*
 * Checks SongFilter.Matches, which combines search text with rating, age and duration filters.
 * Each test leaves the other filters at All or None so only one criterion decides. Dates are set
 * relative to DateTime.Now, so a song's age is a whole number of days before the test runs, and
 * every song has the artist Lakeside.
 */
using System;
using REALShufflePlayer.Shared.Models;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class FilterTests
    {
        private static Song Song(string title, LikeFilter rating, int daysOld, int minutes)
        {
            return new Song
            {
                Title = title,
                Artist = "Lakeside",
                Rating = rating,
                Date = DateTime.Now.AddDays(-daysOld),
                Duration = TimeSpan.FromMinutes(minutes)
            };
        }

        [Fact]
        public void SearchTextMatchesTitleArtistOrAlbumIgnoringCase()
        {
            // The search text matches the artist here, in another case. "under" is in neither the
            // title nor the artist, and the album is left unset.
            var filter = new SongFilter("LAKESIDE", LikeFilter.All, TimeFilter.None, DurationFilter.None);
            Assert.True(filter.Matches(Song("Long Road", LikeFilter.All, 0, 6)));
            Assert.False(new SongFilter("under", LikeFilter.All, TimeFilter.None, DurationFilter.None).Matches(Song("Long Road", LikeFilter.All, 0, 6)));
        }

        /// <summary>
        /// A NotRated filter also shows songs whose rating is Undefined, and All shows any rating,
        /// even Dislike.
        /// </summary>
        [Theory]
        [InlineData(LikeFilter.NotRated, LikeFilter.Undefined, true)]
        [InlineData(LikeFilter.NotRated, LikeFilter.NotRated, true)]
        [InlineData(LikeFilter.NotRated, LikeFilter.Like, false)]
        [InlineData(LikeFilter.Like, LikeFilter.Like, true)]
        [InlineData(LikeFilter.Like, LikeFilter.Dislike, false)]
        [InlineData(LikeFilter.Dislike, LikeFilter.Dislike, true)]
        [InlineData(LikeFilter.All, LikeFilter.Dislike, true)]
        public void RatingFilter(LikeFilter filter, LikeFilter rating, bool shown)
        {
            Assert.Equal(shown, new SongFilter(null, filter, TimeFilter.None, DurationFilter.None).Matches(Song("x", rating, 0, 3)));
        }

        /// <summary>
        /// Each case sits well inside or outside its window: 5 and 10 days against one week, 400
        /// days past one year, 3000 days within a decade. No boundary day is tried.
        /// </summary>
        [Theory]
        [InlineData(TimeFilter.OneWeek, 5, true)]
        [InlineData(TimeFilter.OneWeek, 10, false)]
        [InlineData(TimeFilter.OneMonth, 20, true)]
        [InlineData(TimeFilter.OneYear, 400, false)]
        [InlineData(TimeFilter.Decade, 3000, true)]
        public void AgeFilter(TimeFilter filter, int daysOld, bool shown)
        {
            Assert.Equal(shown, new SongFilter(null, LikeFilter.All, filter, DurationFilter.None).Matches(Song("x", LikeFilter.All, daysOld, 3)));
        }

        /// <summary>
        /// Less5Minutes keeps 4 minutes but not 6, and More10Minutes keeps 12 but not 8. Only one
        /// case, 61 minutes, covers More60Minutes.
        /// </summary>
        [Theory]
        [InlineData(DurationFilter.Less5Minutes, 4, true)]
        [InlineData(DurationFilter.Less5Minutes, 6, false)]
        [InlineData(DurationFilter.More10Minutes, 12, true)]
        [InlineData(DurationFilter.More10Minutes, 8, false)]
        [InlineData(DurationFilter.More60Minutes, 61, true)]
        public void DurationFilter_(DurationFilter filter, int minutes, bool shown)
        {
            Assert.Equal(shown, new SongFilter(null, LikeFilter.All, TimeFilter.None, filter).Matches(Song("x", LikeFilter.All, 0, minutes)));
        }
    }
}
