/*
 * Drives the running app through Host commands, each of which returns a text dump of the screen,
 * and checks playback end to end: restore on restart, picking playlists, transport, smart shuffle
 * and the queue. Each test starts the app on four generated one-minute songs in a Music folder and
 * calls TestHost.Quit in finally, so the next test in the "host" collection starts with no app
 * running. Small regex helpers read a row's number, the playing title and the time label out of a
 * screen dump.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Issue 14 jobs 1-5 run from the start: restore, playlists, transport, shuffle, queue.</summary>
    [Collection("host")]
    public class PlaybackJobTests
    {
        /// <summary>
        /// Each song's artist is its first letter plus "nn", e.g. "Alpha" gives "Ann".
        /// </summary>
        private static readonly string[] Titles = { "Alpha", "Beta", "Gamma", "Delta" };

        /// <summary>A first start on four one-minute songs in Music, through the setup, showing the /Music playlist.</summary>
        private static string[] StartOnMusic()
        {
            // One new root holds both the app's data folder and the storage tree it scans.
            var root = TestAudio.TempFolder();
            var storage = Path.Combine(root, "storage");
            foreach (var title in Titles)
                TestAudio.Wav(Path.Combine(storage, "emulated", "0", "Music"), title, title[0] + "nn", 60);
            // Returned so a later Host.Start can reopen the same data and storage.
            var args = new[] { "--data", Path.Combine(root, "data"), "--storage", storage };
            // Waits until Delta's row is on screen, so the list has loaded.
            TestHost.StartOnMusic(args, "Delta | Dnn");
            return args;
        }

        private static string Row(string screen, string title)
        {
            // Reads the row number before a title, allowing the "* " that marks the playing row;
            // the trailing " |" keeps a title from matching a longer one. "3 * Beta |" gives "3";
            // no match gives "".
            return Regex.Match(screen, @"(\d+) (\* )?" + title + @" \|").Groups[1].Value;
        }

        private static string Playing(string screen)
        {
            // \w+ takes a single-word title from the first row marked "* ".
            return Regex.Match(screen, @"\d+ \* (\w+) \|").Groups[1].Value;
        }

        private static string Time(string screen)
        {
            // The time label's text, e.g. "0:30 / 1:00".
            return Regex.Match(screen, "TimeText Label \"(.*)\"").Groups[1].Value;
        }

        [Fact]
        public void LaterStartRestoresPlaylistSongAndPosition()
        {
            try
            {
                var args = StartOnMusic();
                // Play Beta, seek to 30 s (the slider is in milliseconds), then pause.
                Host.Command("row " + Row(Host.Screen(), "Beta"));
                Host.Command("slide TimeSlider 30000");
                Host.Command("tap PlayBox");
                // Without autostart the restored song waits at its position.
                Host.Command("tap SettingsBox");
                // The toggle returns the new screen, which must show autostart off.
                Assert.Contains("AutostartLaunchSwitch Switch off", Host.Command("toggle AutostartLaunchSwitch"));
                Host.Command("back");
                Host.Command("quit");

                // Same data and storage, so the saved state is read back.
                Host.Start(args);
                var screen = Host.WaitFor("* Beta", 30);
                Assert.Contains("PlaylistBox SfComboBox = /Music", screen);
                Assert.Equal("Beta", Playing(screen));
                Assert.Contains("PlayBox Button <play.png>", screen);
                // Play resumes between 0:30 and 0:32 of 1:00; the range allows for time passing
                // after the seek.
                Assert.Matches(@"^0:3[0-2] / 1:00", Time(Host.Command("tap PlayBox")));
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void PickingAPlaylistShowsItsSongs()
        {
            try
            {
                StartOnMusic();
                // Item 2 is the empty Favorites playlist.
                var screen = Host.Command("select PlaylistBox 2");
                Assert.Contains("PlaylistBox SfComboBox = Favorites", screen);
                Assert.Contains("SongsListView SfDataGrid (0)", screen);
                // The picker's item numbers are read from the screen, so /Music is found by name
                // rather than by a fixed number.
                Host.Command("select PlaylistBox " + Regex.Match(screen, @"(\d+) /Music").Groups[1].Value);
                screen = Host.WaitFor("Delta | Dnn", 30);
                Assert.Contains("SongsListView SfDataGrid (4)", screen);
                // Every row shows title, artist and length.
                Assert.All(Titles, t => Assert.Contains(t + " | " + t[0] + "nn | 1:00", screen));
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void TransportPlaysPausesSkipsSeeksAndMovesOn()
        {
            try
            {
                StartOnMusic();
                // Shuffle off, so Next and Previous follow the list order.
                Assert.Contains("<shuffleoff.png>", Host.Command("tap ShuffleBox"));
                var screen = Host.Command("row " + Row(Host.Screen(), "Alpha"));
                Assert.Equal("Alpha", Playing(screen));
                Assert.Contains("PlayBox Button <pause.png>", screen);

                screen = Host.Command("tap PlayBox");
                Assert.Contains("PlayBox Button <play.png>", screen);
                // While paused the time label must not move over 1.2 s.
                Assert.Equal(Time(screen), Time(Host.Command("wait 1.2")));
                Assert.Contains("PlayBox Button <pause.png>", Host.Command("tap PlayBox"));

                Assert.Equal("Beta", Playing(Host.Command("tap NextBox")));
                Assert.Equal("Alpha", Playing(Host.Command("tap PreviousBox")));
                // Seek to 58.5 s of 60; when the song ends, playback moves on to Beta.
                Assert.Matches(@"^0:5[89]", Time(Host.Command("slide TimeSlider 58500")));
                Assert.Equal("Beta", Playing(Host.WaitFor("* Beta")));

                // A long press opens the row's menu; the answer plays Delta with a smooth
                // transition.
                Host.Command("longrow " + Row(Host.Screen(), "Delta"));
                Host.Command("answer Play using smooth transition");
                Assert.Equal("Delta", Playing(Host.WaitFor("* Delta")));
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void SmartShuffleGroupsPlayedSongsAndRepeatsNoneUntilAllPlayed()
        {
            try
            {
                StartOnMusic();
                var screen = Host.Command("row " + Row(Host.Screen(), "Alpha"));
                // Alpha plus three Next presses must play all four titles, each once, in any
                // order.
                var played = new[] { Playing(screen) }.Concat(Enumerable.Range(0, 3).Select(_ => Playing(Host.Command("tap NextBox")))).ToList();
                Assert.Equal(Titles.OrderBy(t => t), played.OrderBy(t => t));
                screen = Host.Screen();
                // After a full round all four sit in the played group and no "Playing songs" group
                // is left.
                Assert.Contains("[Played Songs (4)]", screen);
                Assert.DoesNotContain("Playing songs", screen);

                // All played: the marks reset and the next song starts the new round.
                Assert.Contains("[Playing songs (3)]", Host.Command("tap NextBox"));
                // A long press on the button shows the info toast with the played count.
                Assert.Matches(@"toast: [^\n]*\nPlayed: 1 / 4", Host.Command("long SmartShuffleBox"));

                Host.Command("tap SettingsBox");
                // Resetting in settings puts all four back as unplayed and the count to 0 / 4.
                Host.Command("tap ResetPlayedSongsButton");
                screen = Host.Command("back");
                Assert.Contains("[Playing songs (4)]", screen);
                Assert.Contains("Played: 0 / 4", screen);
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void QueuedSongsPlayNextAndResetEmptiesTheQueue()
        {
            try
            {
                StartOnMusic();
                Host.Command("row " + Row(Host.Screen(), "Alpha"));
                // Queued in the order Delta, Gamma, Beta; Next must follow that order, not the
                // list.
                foreach (var title in new[] { "Delta", "Gamma", "Beta" })
                {
                    Host.Command("longrow " + Row(Host.Screen(), title));
                    Host.Command("answer Add to playback queue");
                }
                Assert.Equal("Delta", Playing(Host.Command("tap NextBox")));
                Assert.Equal("Gamma", Playing(Host.Command("tap NextBox")));

                Host.Command("tap SettingsBox");
                // After the reset Beta's menu offers adding, not removing, so it is no longer
                // queued.
                Host.Command("tap ResetQueuedSongsButton");
                Host.Command("back");
                var screen = Host.Command("longrow " + Row(Host.Screen(), "Beta"));
                Assert.Contains("Add to playback queue", screen);
                Assert.DoesNotContain("Remove from playback queue", screen);
            }
            finally
            {
                TestHost.Quit();
            }
        }
    }
}
