using System.Linq;
using REALShufflePlayer.Forms.Models;

namespace REALShufflePlayer.Forms.Helpers
{
    public static class PlaylistHelper
    {
        /// <summary>
        /// A name with text that is not one of the built-in lists' names.
        /// </summary>
        public static bool IsValidPlaylistName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && !SongListF.BuiltInNames.Contains(name.Trim());
        }
    }
}
