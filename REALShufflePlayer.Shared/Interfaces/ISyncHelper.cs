using System.Collections.Generic;
using System.Threading;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Shared.Interfaces
{
    /// <summary>
    /// Sync of the sources only the platform can read: each result adds new songs and removes
    /// songs gone from the source.
    /// </summary>
    public interface ISyncHelper
    {
        IEnumerable<SyncResult<Song>> SyncFolders(List<string> syncIds, List<Song> existingSongs, CancellationToken token);

        IEnumerable<SyncResult<Song>> SyncSystemPlaylists(List<string> syncIds, List<Song> existingSongs, CancellationToken token);

        IEnumerable<SyncResult<Song>> SyncSpotify(List<string> syncIds, List<Song> existingSongs, CancellationToken token);
    }
}
