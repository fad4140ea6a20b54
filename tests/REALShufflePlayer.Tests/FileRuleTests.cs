using System.IO;
using System.Threading.Tasks;
using PCLExt.FileStorage.Files;
using REALShufflePlayer.Forms.Helpers;
using Xunit;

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
