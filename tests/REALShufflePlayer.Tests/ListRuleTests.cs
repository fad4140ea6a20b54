/*
 * Checks the song grid's sorting and filtering rules directly against SongComparer,
 * StaticFilter.FilterPredicate and the list held by PlaybackController.Instance, without driving
 * the app's screens. Three songs are given field values that put them in a different order for
 * each column, so every sort mode can be told apart. The shown list's InvertSorting flag and
 * filter live on that list, which is shared state, so each check sets them before it sorts or
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Models;
using Syncfusion.Data;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>
    /// The grid's sorting and filtering rules as MainView sets them up: a SongComparer per column, the shown list's
    /// direction and filter. They change the list PlaybackController.Instance shows (setting another needs the UI thread),
    /// so they run in the one-at-a-time collection.
    /// </summary>
    [Collection("host")]
    public class ListRuleTests
    {
        /// <summary>
        /// Builds a song with every field a column sorts on; Date is always January 1 of the given
        /// year, so only the year tells dates apart.
        /// </summary>
        private static SongF Song(string title, string artist, string album, int seconds, int bitrate, int year, string path)
        {
            // Filled with updates prevented: a raised change needs Xamarin.Forms' main thread.
            var song = new SongF();
            using (song.PreventPropertyUpdates())
            {
                song.Title = title;
                song.Artist = artist;
                song.Album = album;
                song.Duration = TimeSpan.FromSeconds(seconds);
                song.Bitrate = bitrate;
                song.Date = new DateTime(year, 1, 1);
                song.Path = path;
            }
            return song;
        }

        /// <summary>
        /// Values chosen so the columns disagree: titles mix case and digits ("Track10" vs
        /// "track2"), one artist and one album are empty, durations are 200/300/100 s, bitrates
        /// 320/128/256 and years 2021/2023/2022.
        /// </summary>
        private static readonly SongF[] Songs =
        {
            Song("Track10", "", "Abc", 200, 320, 2021, "/m/b10.mp3"),
            Song("track2", "zoe", "", 300, 128, 2023, "/m/b2.mp3"),
            Song("Alpha", "ann", "Zulu", 100, 256, 2022, "/m/a.mp3"),
        };

        /// <summary>
        /// Expected ascending orders; Title expects "track2" before "Track10", so titles compare
        /// without case and by number (2 &lt; 10). Artist expects ann &lt; Unknown (the empty one)
        /// &lt; zoe.
        /// </summary>
        [Theory]
        [InlineData(SortingMode.Title, "Alpha,track2,Track10")]
        [InlineData(SortingMode.Artist, "Alpha,Track10,track2")]
        [InlineData(SortingMode.Album, "Track10,track2,Alpha")]
        [InlineData(SortingMode.Duration, "Alpha,Track10,track2")]
        [InlineData(SortingMode.Bitrate, "track2,Alpha,Track10")]
        [InlineData(SortingMode.Date, "Track10,Alpha,track2")]
        [InlineData(SortingMode.Path, "Alpha,track2,Track10")]
        [InlineData(SortingMode.Recent, "Track10,track2,Alpha")]
        public void SongComparer_SortsAColumnByItsFieldAndTheShownListInvertsIt(SortingMode column, string ascending)
        {
            // Empty artist and album sort as "Unknown"; the played column (Recent) orders nothing by itself.
            string Sorted(bool invert)
            {
                // The direction lives on the shared list, so it must be set before the sort; it
                // stays set after this test.
                PlaybackController.Instance.Songs.InvertSorting = invert;
                var comparer = new SongComparer(column);
                // Compare takes objects, since it also ranks group rows, so it is wrapped for
                // OrderBy; OrderBy is stable, so songs the comparer calls equal keep their array
                // order.
                return string.Join(",", Songs.OrderBy(s => (object)s, Comparer<object>.Create(comparer.Compare)).Select(s => s.Title));
            }

            Assert.Equal(ascending, Sorted(false));
            // Recent ranks every song equal, so the stable sort gives the array order in both
            // directions; every other column is expected exactly reversed.
            var descending = column == SortingMode.Recent ? ascending : string.Join(",", ascending.Split(',').Reverse());
            Assert.Equal(descending, Sorted(true));
        }

        [Fact]
        public void SongComparer_PutsTheUnplayedGroupBeforeThePlayedGroup()
        {
            var comparer = new SongComparer(SortingMode.Recent);
            // The groups hold no songs; the comparer is checked on their PlayedBool key alone.
            var played = new Group(PlayedBool.Played, new List<object>());
            var unplayed = new Group(PlayedBool.Unplayed, new List<object>());
            // Checked both ways: played after unplayed, and unplayed before played.
            Assert.True(comparer.Compare(played, unplayed) > 0);
            Assert.True(comparer.Compare(unplayed, played) < 0);
        }

        [Fact]
        public void FilterPredicate_ShowsTheRowsTheShownListsFilterMatches()
        {
            var list = PlaybackController.Instance.Songs;
            // With no filter the list reports itself unfiltered and the predicate lets a song
            // through.
            list.SetFilter(null);
            Assert.False(list.IsFiltered());
            Assert.True(StaticFilter.FilterPredicate(Songs[0]));

            // "ALP" matches only "Alpha", so the text match ignores case.
            list.SetFilter(new SongFilter("ALP", LikeFilter.All, TimeFilter.None, DurationFilter.None));
            Assert.True(list.IsFiltered());
            Assert.Equal(new[] { "Alpha" }, Songs.Where(StaticFilter.FilterPredicate).Select(s => s.Title));
            // A group row passes even while a filter is set, so headers stay visible.
            Assert.True(StaticFilter.FilterPredicate(new Group(PlayedBool.Played, new List<object>())));

            // Less5Minutes keeps Track10 (200 s) and Alpha (100 s) but drops track2 at exactly 300
            // s, so the limit is strict; Where keeps the array order.
            list.SetFilter(new SongFilter("", LikeFilter.All, TimeFilter.None, DurationFilter.Less5Minutes));
            Assert.True(list.IsFiltered());
            Assert.Equal(new[] { "Track10", "Alpha" }, Songs.Where(StaticFilter.FilterPredicate).Select(s => s.Title));
        }
    }
}
