/*
 * Declares the sources a library sync reads: all songs or one playlist's songs, each taking a
 * cancellation token, and the available playlists.
 */
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface ILibrarySyncHelper
    {
		IEnumerable<Song> GetItems(CancellationToken token);
		IEnumerable<Song> GetPlaylistItems(string playlistId, CancellationToken token);
		Task<List<SystemPlaylist>> GetPlaylists();
	}
}
