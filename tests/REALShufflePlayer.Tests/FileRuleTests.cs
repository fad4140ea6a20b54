using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using PCLExt.FileStorage.Files;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Models;
using Xunit;
using YouTubeStandIn;

namespace REALShufflePlayer.Tests
{
    /// <summary>Moving and deleting song files, and the names a new or saved playlist may take.</summary>
    public class FileRuleTests
    {
        [Fact]
        public async Task MovingASongFileReplacesTheTargetsFileOfThatName()
        {
            var root = TestAudio.TempFolder();
            var song = TestAudio.Wav(Path.Combine(root, "Music"), "Alpha", "Ann", 2);
            var old = TestAudio.Wav(Path.Combine(root, "Other"), "Alpha", "Old", 1);
            var bytes = File.ReadAllBytes(song);

            // The target path is an existing file, old. After the move the source is gone and the
            // target holds the source's bytes, not the old file's.
            await FileSystemHelper.MoveFile(new FileFromPath(song), old);

            Assert.False(File.Exists(song));
            Assert.Equal(bytes, File.ReadAllBytes(old));
        }

        [Fact]
        public async Task DeletingASongFileLeavesTheOthersInItsFolder()
        {
            var folder = Path.Combine(TestAudio.TempFolder(), "Music");
            var alpha = TestAudio.Wav(folder, "Alpha", "Ann");
            var beta = TestAudio.Wav(folder, "Beta", "Bob");

            await FileSystemHelper.DeleteFile(new FileFromPath(alpha));

            Assert.Equal(new[] { beta }, Directory.GetFiles(folder));
        }

        [Fact]
        public async Task WritingShorterTextToAFileLeavesNoneOfTheOldText()
        {
            var path = Path.Combine(TestAudio.TempFolder(), "config.json");
            File.WriteAllText(path, "{\"FastScroll\":true}");

            // If the write did not truncate, the tail of the 19-character old text would remain
            // after the 2 new characters.
            await new FileFromPath(path).WriteTextAsync("{}");

            Assert.Equal("{}", File.ReadAllText(path));
        }

        [Fact]
        public async Task SavingTagsWithAnAlbumArtAddressThatAnswersAnErrorAddsNoCover()
        {
            var root = TestAudio.TempFolder();
            var song = TestAudio.Wav(Path.Combine(root, "Music"), "Alpha", "Ann");
            var server = await YouTubeServer.Start(root, "0");
            try
            {
                // No song has the id "missing", so /media/missing answers 404. SaveTagInfo is
                // expected to throw HttpRequestException when it fetches the cover.
                var missing = new Uri(server.Urls.First() + "/media/missing");
                await Assert.ThrowsAsync<HttpRequestException>(() => new Forms.Droid.Dependencies.TagHelper().SaveTagInfo(new FileFromPath(song), new TagInfo { Title = "Alpha" }, true, missing, null, false));
            }
            finally
            {
                await server.StopAsync();
            }

            // The file is read after the exception, so this shows that the failed download left
            // the song without any picture.
            using (var file = TagLib.File.Create(song))
                Assert.Empty(file.Tag.Pictures);
        }

        /// <summary>
        /// Empty, blank and null names are rejected, and so are names that match a built-in list's
        /// file after trimming, as " favorites.jrsp " shows.
        /// </summary>
        [Theory]
        [InlineData("Road Trip", true)]
        [InlineData("", false)]
        [InlineData("   ", false)]
        [InlineData(null, false)]
        [InlineData("tmp.jrsp", false)]
        [InlineData(" favorites.jrsp ", false)]
        [InlineData("library.jrsp", false)]
        public void APlaylistNeedsANameThatIsNotABuiltInListsFile(string name, bool valid)
        {
            Assert.Equal(valid, PlaylistHelper.IsValidPlaylistName(name));
        }
    }
}
