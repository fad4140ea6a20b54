/*
 * Declares library access: listing songs, checking a song's presence against a caller-supplied
 * cache object, resolving its file path and deleting it.
 */
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface ILibraryProvider
	{
		Task<List<SongF>> GetSongs();
		Task<SongAccess> IsSongPresent(SongF song, object cachedMediaItemsObject);
		string GetFilePath(SongF song);
		void DeleteSong(SongF song);
	}
}
