/*
 * Checks two orderings. The first is BaseSongComparer, reached through a small subclass that
 * passes each song's artist and album to BaseCompare. The second is AlphanumComparatorFast on
 * plain strings. The song test sorts with LINQ through a Comparer built from that subclass, so
 * each expected value is the titles joined in sorted order.
 */
using System.Collections.Generic;
using System.Linq;
using REALShufflePlayer.Shared.Models;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class ComparerTests
    {
        private sealed class TestComparer : BaseSongComparer
        {
            public int Compare(Song x, Song y, bool isShowingPlayed, SortingMode mode, bool isInverted)
            {
                return BaseCompare(x, y, x.Artist, y.Artist, x.Album, y.Album, isShowingPlayed, mode, isInverted);
            }
        }

        private static Song Song(string title, bool played = false, long order = 0)
        {
            return new Song { Title = title, Played = played, Order = order };
        }

        [Fact]
        public void SongComparer_PutsPlayedSongsFirstByOrderAndInvertsOnlyTheFieldComparison()
        {
            var comparer = new TestComparer();
            var songs = new[] { Song("b"), Song("p1", true, 1), Song("a"), Song("p2", true, 2) };

            string Sorted(bool inverted) => string.Join(",", songs
                .OrderBy(s => s, Comparer<Song>.Create((x, y) => comparer.Compare(x, y, true, SortingMode.Title, inverted)))
                .Select(s => s.Title));

            // With played grouping on, the played songs come first, p2 (Order 2) before p1 (Order
            // 1), then the rest by title. Inverting leaves the played group as it is and flips
            // only a and b.
            Assert.Equal("p2,p1,a,b", Sorted(false));
            Assert.Equal("p2,p1,b,a", Sorted(true));
            // Without the played grouping only the field decides.
            Assert.True(comparer.Compare(Song("p1", true, 1), Song("a"), false, SortingMode.Title, false) > 0);
        }

        [Fact]
        public void AlphanumComparer_SortsNumberRunsByValueAndIgnoresCase()
        {
            var names = new[] { "track10", "Track2", "track1", null, "album" };
            var sorted = names.OrderBy(n => n, new AlphanumComparatorFast()).ToArray();
            // The null name sorts first and case is ignored. Number runs compare by value, so
            // track2 precedes track10, even though char by char '1' < '2' would put track10 first.
            Assert.Equal(new[] { null, "album", "track1", "Track2", "track10" }, sorted);
        }
    }
}
