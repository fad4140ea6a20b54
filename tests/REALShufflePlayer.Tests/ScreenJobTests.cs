/*
 * Runs screen-level features end to end through Host commands: casting, album art, fast scroll,
 * settings, shared links, back and sleep, and the entry points that need PRO. xUnit makes a new
 * instance for each test, so each test gets its own temp root from the field initializer, and
 * Dispose quits the host after every test. Each test first writes the audio it needs into the
 * Music folder, then starts the app and waits for Alpha's row.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Issue 14, jobs 16-22: cast, album art, fast scroll, settings, shared links, back and sleep, PRO entry points.</summary>
    [Collection("host")]
    public class ScreenJobTests : IDisposable
    {
        /// <summary>
        /// Text every PRO-only action is expected to show.
        /// </summary>
        private const string Pro = "requires PRO";
        private readonly string _root = TestAudio.TempFolder();

        private string Data => Path.Combine(_root, "data");

        private string Music => Path.Combine(_root, "storage", "emulated", "0", "Music");

        public void Dispose()
        {
            TestHost.Quit();
        }

        private string Start()
        {
            return TestHost.StartOnMusic(new[] { "--data", Data, "--storage", Path.Combine(_root, "storage") }, "Alpha |");
        }

        private static string Row(string screen, string title)
        {
            // Unlike the other classes' helpers, both the "*" and the space are optional here.
            return Regex.Match(screen, @"(\d+) \*? ?" + title + " \\|").Groups[1].Value;
        }

        [Fact]
        public void CastListsTheChromecastAndTheFireTvAndChoosingOneAsksForPro()
        {
            TestAudio.Wav(Music, "Alpha", "Ann", 20);
            var screen = Start();
            Host.Command("row " + Row(screen, "Alpha"));
            Host.Command("tap CastBox");
            // Waits for the device list; choosing item 2 must ask for PRO.
            screen = Host.WaitFor("Bedroom TV");
            Assert.Contains("1 Living Room TV", screen);
            Assert.Contains(Pro, Host.Command("answer 2"));
        }

        [Fact]
        public void TappingTheAlbumArtShowsItFullScreenAndASecondTapHidesIt()
        {
            var path = TestAudio.Wav(Music, "Alpha", "Ann", 20);
            using (var file = TagLib.File.Create(path))
            {
                // Writes an embedded picture tag with TagLib so the file has album art.
                file.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 })) };
                file.Save();
            }
            Host.Command("row " + Row(Start(), "Alpha"));
            // The album art shows beside the controls on a wide screen only.
            Assert.Contains("AlbumImageView Image", Host.Command("rotate"));
            // The first tap shows the art full screen; the second hides it.
            Assert.Contains("CachedImage <image>", Host.Command("tap AlbumImageView"));
            Assert.DoesNotContain("CachedImage", Host.Command("tap AlbumImageView"));
        }

        [Fact]
        public void FastScrollSidebarJumpsDownAndUpAndSlides()
        {
            TestAudio.Wav(Music, "Alpha", "Ann", 20);
            // 30 songs in all, more than the 25 rows one screen shows.
            for (var i = 0; i < 29; i++)
                TestAudio.Wav(Music, "Song" + i.ToString("00"), "Art", 20);
            Start();
            Host.Command("tap SettingsBox");
            Host.Command("toggle FastScrollSwitch");
            Host.Command("tap CloseButton");
            // The playing song moves into the played group below the others.
            Host.Command("row " + Row(Host.Screen(), "Alpha"));
            Assert.Contains("ScrollSlider SfRangeSlider", Host.Command("swipe 3"));
            // The \1 back-reference requires the last shown row to equal the total, so the jump
            // reached the end.
            Assert.Matches(@"\(rows \d+-(\d+) of \1\)", Host.Command("tap JumpDownBox"));
            Assert.Contains("(rows 1-25 of", Host.Command("tap JumpUpBox"));
            // The slider moves the 25-row window, here to rows 4-28.
            Assert.Contains("(rows 4-28 of", Host.Command("slide ScrollSlider 25"));
        }

        [Fact]
        public void ClosingSettingsSavesThemAndTheyHoldAfterARestart()
        {
            TestAudio.Wav(Music, "Alpha", "Ann");
            Start();
            Host.Command("tap SettingsBox");
            foreach (var command in new[] { "toggle FastScrollSwitch", "toggle ArtistHiddenSwitch", "tap RadioButtonDark", "type HotNotTimeoutTextBox 15", "type YoutubeMaxLimitTextBox 40" })
                Host.Command(command);
            // Changing the language warns that a restart is needed.
            Assert.Contains("restart", Host.Command("select LanguageComboBox 2"));
            // With the artist hidden the grid header reads "Title | Duration".
            Assert.Contains("SfDataGrid (1) Title | Duration", Host.Command("tap CloseButton"));
            var config = File.ReadAllText(Path.Combine(Data, "config.json"));
            // Closing settings must have written every changed value to config.json.
            foreach (var value in new[] { "\"FastScroll\":true", "\"ArtistHidden\":true", "\"AppTheme\":2", "\"HotNotTimeout\":15", "\"FetchLimit\":40" })
                Assert.Contains(value, config);
            Host.Command("quit");

            Host.Start("--data", Data, "--storage", Path.Combine(_root, "storage"));
            var screen = Host.Command("tap SettingsBox");
            // After the restart the language chosen as item 2 is in use, shown by the German
            // labels.
            Assert.Contains("Label \"OPTIONEN\"", screen);
            Assert.Contains("RadioButtonDark RadioButton (o)", screen);
            Assert.Contains("FastScrollSwitch Switch on", screen);
            Assert.Contains("YoutubeMaxLimitTextBox Entry \"40\"", screen);
            Assert.Contains("VORHERIGES LIED: Lied nicht mögen", Host.Command("tap HotNotInfoBox"));
        }

        [Fact]
        public void SettingsProSwitchAsksForProAndSmoothTransitionStaysOff()
        {
            TestAudio.Wav(Music, "Alpha", "Ann");
            Start();
            Host.Command("tap SettingsBox");
            // A PRO setting shows the PRO prompt and stays off.
            var screen = Host.Command("toggle HotNotSwitch");
            Assert.Contains(Pro, screen);
            Assert.Contains("HotNotSwitch Switch off", screen);
            screen = Host.Command("cancel");
            Assert.Contains("SmoothTransitionComboBox Picker = No transition", screen);
            // Item 3 of the transition picker is refused, and config keeps HotNotMode false and
            // offset 0.
            Assert.Contains("is disabled", Host.Command("select SmoothTransitionComboBox 3"));
            Host.Command("tap CloseButton");
            var config = File.ReadAllText(Path.Combine(Data, "config.json"));
            Assert.Contains("\"HotNotMode\":false", config);
            Assert.Contains("\"SmoothTransitionOffset\":0", config);
        }

        [Fact]
        public void SharedVideoLinksAtStartAndLaterAddTheSongs()
        {
            var media = Path.Combine(_root, "youtube");
            TestAudio.Wav(Path.Combine(media, "PLshared"), "Zeta", "Zed", 20);
            TestAudio.Wav(Path.Combine(media, "PLshared"), "Eta", "Eve", 20);
            // Derives an 11-character URL-safe id from a SHA-1 of the file's path under the media
            // folder.
            static string Link(string file) => "https://youtu.be/" + Convert.ToBase64String(SHA1.HashData(Encoding.UTF8.GetBytes("PLshared/" + file)))
                .Replace('+', '-').Replace('/', '_').Substring(0, 11);
            // Blocks until the local server serving the media folder is up.
            var server = YouTubeStandIn.YouTubeServer.Start(media, "0").Result;
            try
            {
                // --share hands a link to the app at start; --youtube points it at the local
                // server's API.
                Host.Start("--data", Data, "--storage", Path.Combine(_root, "storage"), "--share", Link("Zeta.wav"), "--youtube", YouTubeStandIn.YouTubeServer.ApiAddress(server));
                var screen = Host.WaitFor("Zeta | Zed");
                Assert.Contains("PlaylistBox SfComboBox = Temporary Playlist", screen);
                Assert.Contains("Zeta | Zed | 0:20", screen);
                // A link shared while running is added to the same Temporary Playlist beside Zeta.
                Host.Command("share " + Link("Eta.wav"));
                screen = Host.WaitFor("Eta | Eve");
                Assert.Contains("Eta | Eve | 0:20", screen);
                Assert.Contains("Zeta | Zed", screen);
            }
            finally
            {
                // The host quits before the server shuts down.
                Dispose();
                server.DisposeAsync().AsTask().Wait();
            }
        }

        [Fact]
        public void BackClosesSettingsAndPopupsAndSleepSavesWhileWakeRefreshes()
        {
            TestAudio.Wav(Music, "Alpha", "Ann", 4);
            TestAudio.Wav(Music, "Beta", "Bob", 4);
            var screen = Start();
            Host.Command("tap SettingsBox");
            Host.Command("toggle FastScrollSwitch");
            // Back closes settings and saves them, as closing does.
            Assert.DoesNotContain("SETTINGS", Host.Command("back"));
            Assert.Contains("\"FastScroll\":true", File.ReadAllText(Path.Combine(Data, "config.json")));
            Host.Command("tap AddBox");
            Assert.Contains("Add from Storage", Host.Command("answer From Storage"));
            Assert.DoesNotContain("Add from Storage", Host.Command("back"));

            Host.Command("row " + Row(screen, "Alpha"));
            Host.Command("wait 1");
            Host.Command("sleep");
            // Sleep saves the playlist whose last song is Alpha; after about a second of play its
            // position must be at least 500.
            var saved = Directory.GetFiles(Data, "*.jrsp").Select(File.ReadAllText).Single(list => Regex.IsMatch(list, "\"LastToken\":\"[^\"]*Alpha.wav\""));
            Assert.True(double.Parse(Regex.Match(saved, "\"LastPosition\":([0-9.]+)").Groups[1].Value) >= 500, saved);
            // The 4-second Alpha has ended while asleep, yet the screen still shows it; wake
            // refreshes it to Beta.
            Host.Command("wait 3.5");
            Assert.Contains("* Alpha", Host.Screen());
            Assert.Contains("* Beta", Host.Command("wake"));
        }

        [Fact]
        public void ProEntryPointsAskForProAndChangeNothing()
        {
            TestAudio.Wav(Music, "Alpha", "Ann");
            var before = Start();
            // Snapshot of the data files, compared at the end to show no PRO entry wrote anything.
            var files = Directory.GetFiles(Data).OrderBy(f => f).ToList();
            foreach (var source in new[] { "From YouTube", "From Spotify", "From OneDrive", "From Google Drive", "Add Linked-Playlist" })
            {
                Host.Command("tap AddBox");
                Assert.Contains(Pro, Host.Command("answer " + source));
                Host.Command("cancel");
            }
            Host.Command("tap ExportBox");
            Assert.Contains(Pro, Host.Command("answer Copy/Download the complete list"));
            Host.Command("cancel");
            Host.Command("longrow " + Row(before, "Alpha"));
            Assert.Contains(Pro, Host.Command("answer Edit ID-Tag"));
            var after = Host.Command("cancel");
            // The playlist picker line must be the same as before.
            Assert.Equal(Regex.Match(before, "PlaylistBox.*").Value, Regex.Match(after, "PlaylistBox.*").Value);
            Assert.Contains("SfDataGrid (1)", after);
            Assert.Equal(files, Directory.GetFiles(Data).OrderBy(f => f).ToList());
        }
    }
}
