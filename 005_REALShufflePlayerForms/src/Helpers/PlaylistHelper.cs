using System.Linq;

namespace REALShufflePlayer.Forms.Helpers
{
    public static class PlaylistHelper
    {
        private static readonly string[] s_reservedNames = { "tmp.jrsp", "favorites.jrsp", "library.jrsp" };

        /// <summary>
        /// A name with text that is not one of the built-in lists' names.
        /// </summary>
        public static bool IsValidPlaylistName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && !s_reservedNames.Contains(name.Trim());
        }
    }
}
