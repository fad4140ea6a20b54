/*
 * Runs the playlist features end to end through Host commands: adding from storage, moving songs
 * and files, trashing, saving the temporary playlist and the music library. Start builds fresh
 * Music and Other folders and passes through the first-start setup, optionally making folder
 * playlists, and records the folder paths so tests can check files on disk. Screen text is matched
 * by helpers that read the number shown before a label and send it back as a command. Each test
 * quits the host in finally.
 */
using System.IO;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>Issue 14, jobs 11-15: adding, moving, trashing, saving and library playlists, run from the start.</summary>
    [Collection("host")]
    public class PlaylistJobTests
    {
        /// <summary>
        /// Set by Start and used to check files in the real folders after moves and deletes.
        /// </summary>
        private string _music;
        private string _other;
        private string _data;

        /// <summary>Starts on fresh folders (Music: Alpha, Beta; Other: Gamma); the first-start setup makes folder playlists of the Music and Other folders, or none.</summary>
        private string Start(bool folderPlaylists)
        {
            var root = TestAudio.TempFolder();
            _data = Path.Combine(root, "data");
            var storage = Path.Combine(root, "storage");
            _music = Path.Combine(storage, "emulated", "0", "Music");
            _other = Path.Combine(storage, "emulated", "0", "Other");
            TestAudio.Wav(_music, "Alpha", "Ann");
            TestAudio.Wav(_music, "Beta", "Bob");
            TestAudio.Wav(_other, "Gamma", "Gus");
            Host.Start("--data", _data, "--storage", storage);
            // In the setup tree, expanding node 1 and checking nodes 2 and 3 picks the folders
            // that become playlists.
            Host.WaitFor("INTERNAL STORAGE");
            if (folderPlaylists)
            {
                Host.Command("expand 1");
                Host.Command("node 2");
                Host.Command("node 3");
            }
            Host.Command("tap NEXT");
            Host.WaitFor("Step 2/2");
            Host.Command("tap DONE");
            // Returns the screen once the last expected playlist name is shown.
            return Host.WaitFor(folderPlaylists ? "/Other]" : "Demo)]");
        }

        /// <summary>The number shown before the text: a dialog choice, a grid row or a picker item.</summary>
        private static string Number(string screen, string text)
        {
            // Regex.Escape lets texts such as "/Music" or menu labels match literally; the
            // optional "* " covers the playing row.
            var match = Regex.Match(screen, @"(\d+) (\* )?" + Regex.Escape(text));
            // On failure the message carries the whole screen.
            Assert.True(match.Success, text + " not on screen:\n" + screen);
            return match.Groups[1].Value;
        }

        private static string Choose(string screen, string text)
        {
            return Host.Command("answer " + Number(screen, text));
        }

        private static string Playlist(string screen, string name)
        {
            return Host.Command("select PlaylistBox " + Number(screen, name));
        }

        private static string Play(string screen, string title)
        {
            // Adding " |" makes the title match a grid row and not other text.
            return Host.Command("row " + Number(screen, title + " |"));
        }

        /// <summary>Opens "Add songs", From Storage, and checks the Music folder in the tree.</summary>
        private static string AddMusicFolder(bool toPlaylist)
        {
            // Choice 1 is From Storage; mode 2 of AddModePicker adds into a chosen playlist
            // instead of making a folder playlist.
            Host.Command("tap AddBox");
            Host.Command("answer 1");
            if (toPlaylist)
                Host.Command("select AddModePicker 2");
            // Row 2 of the tree must be the unchecked Music folder, with either an expander or a
            // space.
            Assert.Matches(@"2 \[ \] [+ ] Music", Host.Command("expand 1"));
            return Host.Command("node 2");
        }

        [Fact]
        public void AddSongsFromStorage()
        {
            try
            {
                Start(false);
                AddMusicFolder(false);
                // Cancel closes the tree and creates no playlist.
                var screen = Host.Command("tap CancelButton");
                Assert.DoesNotContain("StorageTreeView", screen);
                Assert.DoesNotContain("/Music", screen);

                AddMusicFolder(false);
                // Done without a target playlist creates and shows a /Music playlist.
                screen = Host.Command("tap DoneButton");
                Assert.Contains("PlaylistBox SfComboBox = /Music", screen);
                Assert.Contains("Beta | Bob", screen);

                Playlist(screen, "Temporary Playlist");
                // With a target, the picker defaults to the playlist being shown and the songs are
                // added there.
                screen = AddMusicFolder(true);
                Assert.Contains("AddPlaylistPicker Picker = Temporary Playlist", screen);
                screen = Host.Command("tap DoneButton");
                Assert.Contains("PlaylistBox SfComboBox = Temporary Playlist", screen);
                Assert.Contains("Alpha | Ann", screen);
                Assert.Contains("Beta | Bob", screen);
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void MoveSongsToPlaylistsAndFilesToAFolder()
        {
            try
            {
                var screen = Playlist(Start(true), "/Music");
                Play(screen, "Alpha");
                screen = Host.Command("tap MoveBox");
                // Moving to a new playlist asks for a name; the new "Mix" then shows in the
                // picker.
                Choose(screen, "Move song to new playlist");
                screen = Host.Command("answer Mix");
                Assert.Contains(" Mix]", screen);

                Play(screen, "Beta");
                // A second move goes into the existing Mix, which then holds both songs.
                screen = Choose(Host.Command("tap MoveBox"), "Move song to Mix");
                screen = Playlist(screen, "Mix");
                Assert.Contains("Alpha | Ann", screen);
                Assert.Contains("Beta | Bob", screen);

                screen = Playlist(screen, "/Music");
                Play(screen, "Alpha");
                // Moving the file moves it on disk, drops it from /Music and shows it in /Other.
                screen = Choose(Host.Command("tap MoveBox"), "Move file to /Other");
                Assert.DoesNotContain("Alpha | Ann", screen);
                Assert.True(File.Exists(Path.Combine(_other, "Alpha.wav")));
                Assert.False(File.Exists(Path.Combine(_music, "Alpha.wav")));
                Assert.Contains("Alpha | Ann", Playlist(screen, "/Other"));
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void TrashDeletesAndRemovesSongsAndClearsAndDeletesPlaylists()
        {
            try
            {
                var screen = Play(Playlist(Start(true), "/Music"), "Alpha");
                // Deleting from the drive removes the file and its row, and playback moves to
                // Beta.
                screen = Choose(Host.Command("tap TrashBox"), "Delete current song from drive");
                Assert.False(File.Exists(Path.Combine(_music, "Alpha.wav")));
                Assert.DoesNotContain("Alpha | Ann", screen);
                Assert.Contains("* Beta | Bob", screen);

                // Removing from the playlist empties the grid but keeps the file.
                screen = Choose(Host.Command("tap TrashBox"), "Remove current song from playlist");
                Assert.Contains("SongsListView SfDataGrid (0)", screen);
                Assert.True(File.Exists(Path.Combine(_music, "Beta.wav")));

                screen = Playlist(screen, "/Other");
                Assert.Contains("Gamma | Gus", screen);
                screen = Choose(Host.Command("tap TrashBox"), "Clear playlist");
                Assert.Contains("SongsListView SfDataGrid (0)", screen);
                // Deleting the playlist removes it from the picker and from every .meta file but
                // leaves the audio file.
                screen = Choose(Host.Command("tap TrashBox"), "Delete playlist");
                Assert.DoesNotContain("/Other", screen);
                Assert.DoesNotContain(Directory.GetFiles(_data, "*.meta"), f => File.ReadAllText(f).Contains("/Other\""));
                Assert.True(File.Exists(Path.Combine(_other, "Gamma.wav")));
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void SaveTheTemporaryPlaylistUnderAValidName()
        {
            try
            {
                Start(false);
                AddMusicFolder(true);
                Host.Command("tap DoneButton");
                // "1" and "tmp.jrsp" are refused: the Temporary Playlist stays selected.
                foreach (var refused in new[] { "1", "tmp.jrsp" })
                {
                    Host.Command("tap SaveBox");
                    Assert.Contains("PlaylistBox SfComboBox = Temporary Playlist", Host.Command("answer " + refused));
                }
                Host.Command("tap SaveBox");
                var screen = Host.Command("answer Road Trip");
                Assert.Contains("PlaylistBox SfComboBox = Road Trip", screen);
                Assert.Contains("Alpha | Ann", screen);
                // Saving moves the songs out of the Temporary Playlist.
                Assert.DoesNotContain("Alpha | Ann", Playlist(screen, "Temporary Playlist"));
            }
            finally
            {
                TestHost.Quit();
            }
        }

        [Fact]
        public void TheLibraryListsTheDevicesAudioFiles()
        {
            try
            {
                var screen = Playlist(Start(false), "Music library");
                Assert.Contains("Alpha | Ann", screen);
                Assert.Contains("Gamma | Gus", screen);
                // A file created after start must show once the library is opened again.
                TestAudio.Wav(_other, "Delta", "Dan");
                Playlist(screen, "Temporary Playlist");
                Playlist(screen, "Music library");
                Assert.Contains("Delta | Dan", Host.WaitFor("Delta | Dan"));
            }
            finally
            {
                TestHost.Quit();
            }
        }
    }
}
