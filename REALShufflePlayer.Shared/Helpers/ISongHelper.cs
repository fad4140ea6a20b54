using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Shared.Helpers
{
    public interface ISongHelper
    {
        /// <summary>
        /// A new song of the platform's song type.
        /// </summary>
        Song CreateSong();
    }
}
