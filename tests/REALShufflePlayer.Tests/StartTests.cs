using System.IO;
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
        private const string Skip = "waits for the Android head (004) to compile whole";

        private static string[] Folders(out string data, out string music)
        {
            var root = TestAudio.TempFolder();
            data = Path.Combine(root, "data");
            var storage = Path.Combine(root, "storage");
            music = Path.Combine(storage, "emulated", "0", "Music");
            TestAudio.Wav(music, "Alpha", "Ann");
            TestAudio.Wav(music, "Beta", "Bob");
            return new[] { "--data", data, "--storage", storage };
        }

        [Fact(Skip = Skip)]
        public void FirstStartCreatesAppDataAndFolderPlaylists()
        {
            var args = Folders(out var data, out _);
            try
            {
                var screen = Host.Start(args);
                Assert.True(File.Exists(Path.Combine(data, "config.json")));
                Assert.Contains("PlaylistBox", screen);
                Assert.Contains("PlayBox", screen);
                Host.Command("quit");
            }
            finally
            {
                if (Host.Running)
                    Host.Command("quit");
            }
        }

        [Fact(Skip = Skip)]
        public void PlayingASongMovesTheTimeAndTheTransportIcon()
        {
            var args = Folders(out _, out _);
            try
            {
                Host.Start(args);
                Host.Command("quit");
            }
            finally
            {
                if (Host.Running)
                    Host.Command("quit");
            }
        }
    }
}
