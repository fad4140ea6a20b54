/*
 * Drives the whole app through the AndroidHost test host. The host takes text commands such as
 * tap, row, longrow, answer, select, type and header, and answers with a text rendering of the
 * screen, which the tests search with regular expressions. Each test builds its own data and
 * storage folders under a temporary root, puts four WAV songs in the emulated Music folder, starts
 * on that folder's playlist and quits the host on dispose. Sharing the "host" collection keeps
 * xUnit from running these tests in parallel with the others in it against the static host.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Issue 14, jobs 6-10: rating, favourites, search and filters, sorting, edit mode; on the /Music folder playlist.</summary>
    [Collection("host")]
    public class ListJobTests : IDisposable
    {
        /// <summary>
        /// The app's data folder, where playlists such as favorites.jrsp are written; Job10 reads
        /// them from here.
        /// </summary>
        private readonly string _data;
        private readonly string _music;
        private readonly string[] _args;

        /// <summary>Four songs (title, artist, seconds): Alpha Dee 5, Beta Cid 7, Gamma Bob 3, Delta Ann 9; Delta is from 2020.</summary>
        public ListJobTests()
        {
            var root = TestAudio.TempFolder();
            _data = Path.Combine(root, "data");
            var storage = Path.Combine(root, "storage");
            _music = Path.Combine(storage, "emulated", "0", "Music");
            TestAudio.Wav(_music, "Alpha", "Dee", 5);
            TestAudio.Wav(_music, "Beta", "Cid", 7);
            TestAudio.Wav(_music, "Gamma", "Bob", 3);
            var old = TestAudio.Wav(_music, "Delta", "Ann", 9);
            // Delta gets 2020 as both its creation and its write time, whichever the app reads.
            // Job8 relies on the new-music filter dropping it.
            File.SetCreationTime(old, new DateTime(2020, 1, 1));
            File.SetLastWriteTime(old, new DateTime(2020, 1, 1));
            _args = new[] { "--data", _data, "--storage", storage };
        }

        public void Dispose()
        {
            TestHost.Quit();
        }

        private string Start()
        {
            return TestHost.StartOnMusic(_args, "Gamma | Bob");
        }

        private static string Item(string screen, string playlist)
        {
            // Returns the number shown before a playlist's name, so "3 Favorites" gives "3", which
            // select then takes. A name not on screen gives an empty string.
            return Regex.Match(screen, @"(\d+) " + Regex.Escape(playlist) + @"\b").Groups[1].Value;
        }

        private static string Row(string screen, string title)
        {
            // Matches a grid line made of a row number, an optional "* " marker, an optional
            // column such as "Selected | ", then the title and " |". For example "4 * Selected |
            // Alpha | Dee" gives "4". The title goes into the pattern unescaped, so callers pass
            // plain words.
            return Regex.Match(screen, @"(\d+) (\* )?(\w+ \| )?" + title + @" \|").Groups[1].Value;
        }

        /// <summary>The titles of the grid's rows, top to bottom.</summary>
        private static string Titles(string screen)
        {
            // A row is a line that starts with spaces and a number and continues with title |
            // artist | digit. Multiline makes ^ match at each line start.
            return string.Join(",", Regex.Matches(screen, @"^ +\d+ (?:\* )?(?:\w+ \| )?(\w+) \| \w+ \| \d", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
        }

        private static string Menu(string title, string choice)
        {
            // Long-presses the row to open its menu and, if a choice is given, answers it. Either
            // way it returns the screen after the last command.
            var screen = Host.Command("longrow " + Row(Host.Screen(), title));
            return choice == null ? screen : Host.Command("answer " + choice);
        }

        [Fact]
        public void Job6_LikeDislikeAndClearARatingFromTheButtonsAndTheMenu()
        {
            var screen = Start();
            Host.Command("row " + Row(screen, "Alpha"));
            // Dislike turns an active like off, and a second tap on dislike clears the rating
            // again.
            Assert.Contains("LikeBox Button <likeon.png>", Host.Command("tap LikeBox"));
            screen = Host.Command("tap DislikeBox");
            Assert.Contains("DislikeBox Button <dislikeon.png>", screen);
            Assert.Contains("LikeBox Button <likeoff.png>", screen);
            Assert.Contains("DislikeBox Button <dislikeoff.png>", Host.Command("tap DislikeBox"));

            Menu("Beta", "Like this song");
            // Once Beta is liked, its menu no longer offers "Like this song". Clearing the rating
            // brings that option back and removes the not-rated one.
            screen = Menu("Beta", null);
            Assert.DoesNotContain("Like this song", screen);
            Host.Command("answer Set this song as not rated");
            screen = Menu("Beta", null);
            Assert.Contains("Like this song", screen);
            Assert.DoesNotContain("Set this song as not rated", screen);
        }

        [Fact]
        public void Job7_FavouritesFromTheButtonAndTheMenuShowInTheFavouritesPlaylist()
        {
            var screen = Start();
            Host.Command("row " + Row(screen, "Alpha"));
            Assert.Contains("FavoriteBox Button (Remove from favorites) <hearton.png>", Host.Command("tap FavoriteBox"));
            Menu("Beta", "Add to favorites");
            Assert.Contains("<heartoff.png>", Host.Command("tap FavoriteBox"));

            // Alpha was added by the button and removed again by the second tap, so only Beta,
            // added from the menu, is in Favorites. The playlist number comes from the first
            // screen.
            screen = Host.Command("select PlaylistBox " + Item(screen, "Favorites"));
            Assert.Contains("SongsListView SfDataGrid (1)", screen);
            Assert.Contains("Beta | Cid", screen);
            Menu("Beta", "Remove from favorites");
            // Removing the song from the menu while Favorites is shown empties the list at once.
            Assert.Contains("SongsListView SfDataGrid (0)", Host.Screen());
        }

        [Fact]
        public void Job8_SearchEnterPlaysTheFirstHitAndTheFiltersNarrowAndReset()
        {
            Start();
            Host.Command("tap FilterBox");
            // "amm" matches only Gamma. Enter marks it with "* ", closes the search box and brings
            // all four songs back.
            var screen = Host.Command("type SearchTextBox amm");
            Assert.Equal("Gamma", Titles(screen));
            screen = Host.Command("enter SearchTextBox");
            Assert.Contains("* Gamma | Bob", screen);
            Assert.DoesNotContain("SearchTextBox", screen);
            Assert.Contains("SongsListView SfDataGrid (4)", screen);

            // LikeBox here acts on Gamma, the song just started, so choice 3 of the liked filter
            // leaves only Gamma. Choice 1 is then picked before the age filter is tried.
            Host.Command("tap LikeBox");
            Host.Command("tap FilterBox");
            Assert.Equal("Gamma", Titles(Host.Command("select FilterLikedComboBox 3")));
            Host.Command("select FilterLikedComboBox 1");
            Assert.DoesNotContain("Delta", Titles(Host.Command("select FilterNewMusicComboBox 4")));
            // Choice 11 of the duration filter matches none of the songs, which are 3 to 9 seconds
            // long.
            Assert.Contains("SongsListView SfDataGrid (0)", Host.Command("select FilterDurationComboBox 11"));
            screen = Host.Command("tap ResetFilterBox");
            Assert.Contains("SongsListView SfDataGrid (4)", screen);
            Assert.Contains("FilterDurationComboBox SfComboBox = All songs", screen);
            Assert.Contains("FilterNewMusicComboBox SfComboBox = All songs", screen);
            // A long press on the filter button resets the filters too.
            Host.Command("select FilterDurationComboBox 11");
            Assert.Contains("SongsListView SfDataGrid (4)", Host.Command("long FilterBox"));
        }

        [Fact]
        public void Job9_SortFromTheMenuAndByHeaderWithInvertIsKeptWhenSaved()
        {
            Start();
            Host.Command("tap SortBox");
            // Ascending by duration gives 3, 5, 7, 9 seconds: Gamma, Alpha, Beta, Delta. Tapping
            // the Duration header then reverses that order.
            Assert.Equal("Gamma,Alpha,Beta,Delta", Titles(Host.Command("answer Duration")));
            Assert.Equal("Delta,Beta,Alpha,Gamma", Titles(Host.Command("header Duration")));
            Host.Command("tap SortBox");
            // Invert direction flips the order back. The Artist header then sorts Ann, Bob, Cid,
            // Dee (Delta, Gamma, Beta, Alpha), and a second tap reverses it.
            Assert.Equal("Gamma,Alpha,Beta,Delta", Titles(Host.Command("answer Invert direction")));
            Assert.Equal("Delta,Gamma,Beta,Alpha", Titles(Host.Command("header Artist")));
            var screen = Host.Command("header Artist");
            Assert.Equal("Alpha,Beta,Gamma,Delta", Titles(screen));
            // The song played last is restored in the played group, after the others.
            Host.Command("row " + Row(screen, "Alpha"));
            Host.Command("quit");

            // Beta, Gamma, Delta are still in descending artist order (Cid, Bob, Ann), so the sort
            // field and its direction survived the restart.
            Assert.Equal("Beta,Gamma,Delta,Alpha", Titles(Host.Start(_args)));
        }

        [Fact]
        public void Job10_EditModeMultiSelectThenRateFavouriteMoveAndDelete()
        {
            Start();
            // Edit mode adds a Selection column, and tapping rows then marks each one "*
            // Selected".
            Assert.Contains("Selection | Title", Host.Command("tap EditBox"));
            Host.Command("row " + Row(Host.Screen(), "Alpha"));
            var screen = Host.Command("row " + Row(Host.Screen(), "Delta"));
            Assert.Contains("* Selected | Alpha", screen);
            Assert.Contains("* Selected | Delta", screen);

            // The menu's label counts the selection, and the buttons that follow act on both
            // selected songs as well. The second answer names the new playlist Mix.
            Menu("Delta", "Like 2 songs");
            Host.Command("tap FavoriteBox");
            Host.Command("tap MoveBox");
            Host.Command("answer Move songs (2) to new playlist");
            Host.Command("answer Mix");
            Host.Command("tap TrashBox");
            // Removing from the list takes Alpha and Delta out of this playlist. Deleting then
            // removes Beta and its file, which is checked below.
            Assert.Equal("Beta,Gamma", Titles(Host.Command("answer Remove selected songs (2) from list")));
            Host.Command("row " + Row(Host.Screen(), "Beta"));
            Host.Command("tap TrashBox");
            Assert.Equal("Gamma", Titles(Host.Command("answer Delete selected songs (1)")));
            Assert.False(File.Exists(Path.Combine(_music, "Beta.wav")));

            // Playlists are saved as .jrsp JSON files in the data folder. favorites.jrsp names
            // both songs, and the Mix file, found by its Name, holds "Rating":2 exactly twice,
            // once for each song liked before the move.
            var favorites = File.ReadAllText(Path.Combine(_data, "favorites.jrsp"));
            Assert.Contains("\"Alpha\"", favorites);
            Assert.Contains("\"Delta\"", favorites);
            var mix = Directory.GetFiles(_data, "*.jrsp").Select(File.ReadAllText).Single(t => t.Contains("\"Name\":\"Mix\""));
            Assert.Equal(2, Regex.Matches(mix, "\"Rating\":2").Count);
            // Mix's titles are compared after sorting, so the test does not depend on the
            // playlist's row order.
            Assert.Equal(new[] { "Alpha", "Delta" }, Titles(Host.Command("select PlaylistBox " + Item(Host.Screen(), "Mix"))).Split(',').OrderBy(t => t));
        }
    }
}
