/*
 * Runs the program through Host against temporary data and storage folders passed as arguments,
 * drives it with text commands and checks the screen text those commands return. Folders builds a
 * storage with two five-second songs in its Music folder, and ChooseMusicFolder walks the
 * first-start setup onto that folder's playlist. Both tests quit in finally, so a failed assertion
 * doesn't leave the program running for the next test in the collection.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Tests that start the program share the one device: they run one at a time.</summary>
    [CollectionDefinition("host", DisableParallelization = true)]
    public class HostCollection
    {
    }

    [Collection("host")]
    public class StartTests
    {
        /// <summary>Empty app data and a storage with two tagged songs in the phone's Music folder.</summary>
        private static string[] Folders(out string data)
        {
            var root = TestAudio.TempFolder();
            data = Path.Combine(root, "data");
            var storage = Path.Combine(root, "storage");
            var music = Path.Combine(storage, "emulated", "0", "Music");
            TestAudio.Wav(music, "Alpha", "Ann", 5);
            TestAudio.Wav(music, "Beta", "Bob", 5);
            return new[] { "--data", data, "--storage", storage };
        }

        /// <summary>The first-start setup: check the Music folder, next, done; then pick its playlist.</summary>
        private static string ChooseMusicFolder()
        {
            // The storage tree numbers its nodes: expanding node 1 shows Music as node 2, which is
            // then checked.
            Assert.Contains("1 [ ] + INTERNAL STORAGE", Host.Screen());
            Assert.Contains("2 [ ]   Music", Host.Command("expand 1"));
            Host.Command("node 2");
            Assert.Contains("Step 2/2", Host.Command("tap NEXT"));
            Host.Command("tap DONE");
            // The playlist's item number is read from the screen, not assumed, by capturing the
            // digits before " /Music".
            var item = Regex.Match(Host.WaitFor(" /Music"), @"(\d+) /Music").Groups[1].Value;
            Host.Command("select PlaylistBox " + item);
            return Host.WaitFor("Beta | Bob");
        }

        [Fact]
        public void FirstStartCreatesAppDataAndFolderPlaylists()
        {
            var args = Folders(out var data);
            try
            {
                var screen = Host.Start(args);
                // The first start alone must create the config and the three playlist files in the
                // data folder.
                foreach (var file in new[] { "config.json", "tmp.jrsp", "favorites.jrsp", "library.jrsp" })
                    Assert.True(File.Exists(Path.Combine(data, file)), file);
                Assert.Contains(Directory.GetFiles(data, "*.meta"), f => File.ReadAllText(f).Contains("(YouTube Demo)"));
                Assert.Contains("PlaylistBox SfComboBox = Temporary Playlist", screen);
                Assert.Contains("PlayBox Button <play.png>", screen);
                Assert.Contains("Step 1/2", screen);

                screen = ChooseMusicFolder();
                Assert.Contains("Alpha | Ann", screen);
                // Rows show "title | artist" after a number; the number in front of Beta is what
                // the row command takes.
                var beta = Regex.Match(screen, @"(\d+) Beta \|").Groups[1].Value;
                Host.Command("row " + beta);
                Host.Command("quit");

                // The same arguments reuse the data folder, so this start reads what the first one
                // saved: the setup is gone, /Music is the playlist and Beta is marked with an
                // asterisk.
                screen = Host.Start(args);
                Assert.DoesNotContain("Step 1/2", screen);
                Assert.Contains("PlaylistBox SfComboBox = /Music", screen);
                Assert.Contains("* Beta | Bob", screen);
                Assert.Contains("Alpha | Ann", screen);
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void PlayingASongMovesTheTimeAndTheTransportIcon()
        {
            try
            {
                Host.Start(Folders(out _));
                var screen = ChooseMusicFolder();
                Assert.Contains("PlayBox Button <play.png>", screen);
                Assert.Contains("TimeText Label \"00:00 / 00:00\"", screen);

                var alpha = Regex.Match(screen, @"(\d+) Alpha \|").Groups[1].Value;
                Host.Command("row " + alpha);
                screen = Host.Command("wait 1.5");
                Assert.Contains("PlayBox Button <pause.png>", screen);
                var time = Regex.Match(screen, "TimeText Label \"(.*)\"").Groups[1].Value;
                // After the first wait the elapsed part of the 0:05 song must lie between 0:01 and
                // 0:04, in a different format from the idle "00:00 / 00:00".
                Assert.Matches(@"^0:0[1-4] / 0:05$", time);
                // A second wait must change the time, showing that playback keeps going.
                Assert.NotEqual(time, Regex.Match(Host.Command("wait 1.5"), "TimeText Label \"(.*)\"").Groups[1].Value);
            }
            finally
            {
                TestHost.Quit();
            }
        }
    }
}
