/*
 * Merges the song list's own and linked sources into one stream of sync results. SyncSongs builds
 * a deferred reader for each source, using the platform ISyncHelper for folders, system playlists
 * and Spotify and SyncItems over the paged results of the OneDrive, Google Drive and YouTube
 * services, then runs the readers in turn. New songs are passed on as each batch arrives. Each
 * source's removal batch is held back and intersected with the others, and one removal batch is
 * yielded at the end only when every source gave one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Shared.Helpers
{
    /// <summary>
    /// Sync of a list from every source it names: its folders (or the device library), system
    /// playlists and, when online sync is allowed, Spotify, OneDrive, Google Drive and YouTube.
    /// </summary>
    public static class SyncHelper
    {
        /// <summary>
        /// Yields the new songs of each source in batches, then one batch removing the existing
        /// songs that no source still has. A source that fails or is skipped removes nothing;
        /// its failure is yielded as a result with the exception and the next source goes on.
        /// </summary>
        public static IEnumerable<SyncResult<Song>> SyncSongs(SongList songList, List<Song> existingSongs, int youtubeLimit, bool onlineSync, CancellationToken token)
        {
            // A list without linked data syncs only its own ids.
            var linked = songList.LinkedData ?? new LinkedData();
            var syncHelper = DependencyManager.Get<ISyncHelper>();
            var folders = Ids(songList.FolderToken, linked.FolderTokens);
            var systemPlaylists = Ids(songList.SystemPlaylistId, linked.SystemPlaylistsIds);
            // The single tracks collection is kept on the device only.
            var spotifyIds = Ids(songList.SpotifyIdWithType, linked.SpotifyContentTypeIds).Where(id => !id.StartsWith("singleTracks:")).ToList();
            // OneDrive paths are whole lists, so only null entries are dropped; Ids would also
            // drop empty strings.
            var oneDrivePaths = new[] { songList.OneDrivePath }.Concat(linked.OneDrivePaths ?? new List<List<string>>()).Where(p => p != null).ToList();
            var googleIds = Ids(songList.GoogleDriveParentId, linked.GoogleDriveParentIds);
            var youtubeIds = Ids(songList.YoutubePlaylistId, linked.YoutubePlaylistsIds);

            // Each source is a factory, so nothing is read until the loop below calls it inside
            // its try block. An exception thrown while starting a source, including a failed
            // login, then becomes that source's failure result.
            var sources = new List<Func<IEnumerable<SyncResult<Song>>>>();
            if (folders.Any())
                sources.Add(() => syncHelper.SyncFolders(folders, existingSongs, token));
            if (systemPlaylists.Any())
                sources.Add(() => syncHelper.SyncSystemPlaylists(systemPlaylists, existingSongs, token));

            // Online sources that exist but are not read would have their songs in the folders'
            // removal set, so removal is turned off. For example, onlineSync false with one
            // YouTube id gives canRemove false.
            var canRemove = onlineSync || !(spotifyIds.Any() || oneDrivePaths.Any() || googleIds.Any() || youtubeIds.Any());
            if (onlineSync)
            {
                if (spotifyIds.Any())
                    sources.Add(() => syncHelper.SyncSpotify(spotifyIds, existingSongs, token));
                // Each foreach iteration has its own path variable, so every lambda reads its own
                // path.
                foreach (var path in oneDrivePaths)
                    sources.Add(() =>
                    {
                        // Wait blocks this enumeration until the login ends; cancellation or a
                        // login error throws and is caught below as a failure.
                        OneDriveService.Login().Wait(token);
                        return SyncItems(OneDriveService.GetItems(path), i => i.Id, SongHelper.SetSongFromOneDrive, existingSongs, token);
                    });
                foreach (var id in googleIds)
                    sources.Add(() =>
                    {
                        GoogleDriveService.Login().Wait(token);
                        return SyncItems(GoogleDriveService.GetItems(id), f => f.Id, SongHelper.SetSongFromGoogle, existingSongs, token);
                    });
                foreach (var id in youtubeIds)
                    sources.Add(() => SyncItems(YouTubeService.GetPlaylistItems(id, youtubeLimit, token), v => v.Id, SongHelper.SetSongFromYouTube, existingSongs, token));
            }

            List<Song> toRemove = null;
            foreach (var source in sources)
            {
                List<Song> removed = null;
                IEnumerator<SyncResult<Song>> results = null;
                // Cancelling stops reading in the middle of a source and leaves removed null, so
                // nothing is removed.
                while (!token.IsCancellationRequested)
                {
                    SyncResult<Song> result;
                    var failed = false;
                    // C# forbids yield return inside a try block that has a catch, so the result
                    // is taken here and yielded after the block.
                    try
                    {
                        results = results ?? source().GetEnumerator();
                        if (!results.MoveNext())
                            break;
                        result = results.Current;
                    }
                    catch (Exception e)
                    {
                        result = new SyncResult<Song>(null) { Exception = e };
                        failed = true;
                    }

                    // Removal batches are held, not yielded; a later batch from the same source
                    // replaces an earlier one.
                    if (result.ItemsToRemove != null)
                    {
                        removed = result.ItemsToRemove;
                        continue;
                    }

                    yield return result;
                    // After a failure the enumerator is not read again, and the source counts as
                    // giving no removals.
                    if (failed)
                    {
                        removed = null;
                        break;
                    }
                }

                results?.Dispose();
                // A source that ended without a removal batch blocks removal for the whole list.
                canRemove &= removed != null;
                // Only songs that every source lists as gone are removed: {A,B} from folders and
                // {B,C} from OneDrive leave {B}.
                toRemove = toRemove == null ? removed : toRemove.Intersect(removed ?? new List<Song>()).ToList();
            }

            // With no sources toRemove stays null and nothing is removed.
            if (canRemove && toRemove != null && !token.IsCancellationRequested)
                yield return new SyncResult<Song>(null, toRemove);
        }

        private static List<string> Ids(string id, List<string> linkedIds)
        {
            // Null and empty ids are dropped: (null, ["x", ""]) gives ["x"].
            return new[] { id }.Concat(linkedIds ?? new List<string>()).Where(i => !string.IsNullOrEmpty(i)).ToList();
        }

        /// <summary>
        /// New songs of an online source, one batch per page, then the existing songs it no
        /// longer has (only when every page was read).
        /// </summary>
        private static IEnumerable<SyncResult<Song>> SyncItems<T>(IEnumerable<ValueOrException<List<T>>> pages, Func<T, string> getId,
            Func<T, Song, bool> setSong, List<Song> existingSongs, CancellationToken token)
        {
            var ids = new HashSet<string>();
            // Existing songs are matched to items by UniqueId against each item's id.
            var existingIds = new HashSet<string>(existingSongs.Select(s => s.UniqueId));
            var songHelper = DependencyManager.Get<ISongHelper>();
            var isValid = true;
            foreach (var page in pages)
            {
                // A cancelled read yields no removal batch.
                if (token.IsCancellationRequested)
                    yield break;

                // One faulty page leaves the seen ids incomplete, so no removal batch is given.
                isValid &= !page.HasException;
                var added = new List<Song>();
                foreach (var item in page.Value ?? new List<T>())
                {
                    var id = getId(item);
                    // Add runs before the existing check, so ids of songs already in the list are
                    // still recorded as present and escape removal. Ids repeated across pages are
                    // skipped.
                    if (!ids.Add(id) || existingIds.Contains(id))
                        continue;

                    var song = songHelper.CreateSong();
                    // Filling the new song raises no property changes, and a song for which
                    // setSong returns false is dropped.
                    using (song.PreventPropertyUpdates())
                    {
                        if (setSong(item, song))
                            added.Add(song);
                    }
                }

                // A page's exception travels with its partial songs; the caller yields it without
                // ending the source.
                yield return new SyncResult<Song>(added) { Exception = page.Exception };
            }

            if (isValid)
                yield return new SyncResult<Song>(null, existingSongs.Where(s => !ids.Contains(s.UniqueId)).ToList());
        }
    }
}
