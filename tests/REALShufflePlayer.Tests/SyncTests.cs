/*
 * Refreshes playlists on a running program and checks the OneDrive logout path. The folder test
 * changes files under the Music folder after start and taps refresh; the YouTube test serves
 * playlist media from a local server, whose address reaches the program through --youtube, and
 * then shares a playlist link. The logout test calls OneDriveService directly without starting the
 * program.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AndroidHost;
using Microsoft.Identity.Client;
using REALShufflePlayer.Shared.Services;
using Xunit;
using YouTubeStandIn;

namespace REALShufflePlayer.Tests
{
    /// <summary>Refreshing playlists from the start: a device folder and a shared YouTube playlist link.</summary>
    [Collection("host")]
    public class SyncTests
    {
        [Fact]
        public void RefreshingAFolderPlaylistPicksUpAddedAndDropsDeletedFiles()
        {
            var root = TestAudio.TempFolder();
            var storage = Path.Combine(root, "storage");
            var music = Path.Combine(storage, "emulated", "0", "Music");
            // Alpha's path is kept so the file can be deleted while the program runs.
            var alpha = TestAudio.Wav(music, "Alpha", "Ann");
            TestAudio.Wav(music, "Beta", "Bob");
            try
            {
                Assert.Contains("Alpha", TestHost.StartOnMusic(new[] { "--data", Path.Combine(root, "data"), "--storage", storage }, "Beta"));

                TestAudio.Wav(music, "Gamma", "Gil");
                File.Delete(alpha);
                Host.Command("tap RefreshBox");
                // Gamma appearing shows the refresh ran; that same screen must then lack Alpha.
                var screen = Host.WaitFor("Gamma", 20);
                Assert.Contains("Beta", screen);
                Assert.DoesNotContain("Alpha", screen);
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public async Task AfterALogoutTheDefaultOneDriveIsNoLongerRead()
        {
            OneDriveService.IdentityClientApp = PublicClientApplicationBuilder.Create("00000000-0000-0000-0000-000000000000").Build();
            OneDriveService.DefaultDriveId = "drive";

            await OneDriveService.Logout();

            // With an empty path list, GetItems must give exactly one result, and that result must
            // carry an exception once logged out.
            Assert.True(OneDriveService.GetItems(new List<string>()).Single().HasException);
        }

        [Fact]
        public async Task SharingAYouTubePlaylistLinkAddsThePlaylistWithItsSongs()
        {
            var root = TestAudio.TempFolder();
            var media = Path.Combine(root, "youtube");
            // Both songs go in a subfolder named like the shared playlist id.
            TestAudio.Wav(Path.Combine(media, "PLshared"), "Gamma", "Gil");
            TestAudio.Wav(Path.Combine(media, "PLshared"), "Delta", "Dee");
            var server = await YouTubeServer.Start(media, "0");
            var args = new[] { "--data", Path.Combine(root, "data"), "--storage", Path.Combine(root, "storage"), "--youtube", YouTubeServer.ApiAddress(server) };
            try
            {
                // The first start's setup is left; the second start shows the main screen.
                Host.Start(args);
                Host.Command("quit");
                Host.Start(args);
                Host.Command("share https://www.youtube.com/playlist?list=PLshared");
                var screen = Host.WaitFor("Delta", 70);
                Assert.Contains("PLshared", screen);
                Assert.Contains("Gamma", screen);
            }
            finally
            {
                TestHost.Quit();
                // The server stops after the program quits, also when an assertion fails.
                await server.StopAsync();
            }
        }
    }
}
