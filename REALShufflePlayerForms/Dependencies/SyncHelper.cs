/*
 * Runs a playlist sync as a producer–consumer pair and also supplies the platform sources that
 * sync draws on. UpdatePlaylist turns the shared sync sequence into an observable. One task queues
 * each SyncResult into a ConcurrentQueue and cancels a private token source when the sequence
 * ends, while a second task drains the queue and adds or removes songs in the SongListF while the
 * grid view is held in init mode. The three Sync methods are lazy iterators that yield batches of
 * songs not already present by UniqueId. Unless cancelled or a source reported an error, they then
 * yield one final result listing existing songs that were not found again.
 */
using Plugin.Connectivity;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Models;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.SfDataGrid.XForms;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Models;
using Xamarin.Forms;
using SongList = REALShufflePlayer.Shared.Models.SongList;
using REALShufflePlayer.Forms.Services;

namespace REALShufflePlayer.Forms.Dependencies
{
    public class SyncHelper : ISyncHelper
    {
        /// <summary>
        /// Returns only after both producer and consumer finish. SyncSongs receives a separate list
        /// seeded with the current songs, not songList.Songs itself. Any exception, including the
        /// TaskCanceledException raised when the token fires, ends in the empty catch, so callers
        /// never see a failure or a cancellation.
        /// </summary>
        public static async Task UpdatePlaylist(SongListF songList, int youtubeLimit, bool onlineSync, SfDataGrid dataGrid, CancellationToken token)
        {
            try
            {
                var addedSongs = new List<Song>();
                addedSongs.AddRange(songList.Songs);

                // Scheduler.Default makes the observable deliver its items on pool threads rather
                // than on the caller's thread.
                var observable = REALShufflePlayer.Shared.Helpers.SyncHelper
                    .SyncSongs(songList, addedSongs, youtubeLimit, onlineSync, token)
                    .ToObservable(Scheduler.Default);
                // Shared by two tasks: the producer enqueues while the consumer dequeues.
                var buffer = new ConcurrentQueue<SyncResult<Song>>();
                var producerCts = new CancellationTokenSource();
              
                // Both tasks start together. The consumer stops only after producerCts is
                // cancelled and the queue is empty, so WhenAll completes once every queued result
                // is applied or the token cancels.
                await Task.WhenAll(
                    ProduceSyncResults(observable, buffer, producerCts, token),
                    ConsumeSyncResult(songList, dataGrid, buffer, producerCts.Token, token)
                );
            }
            catch (Exception)
            {
                // ignored
            }
        }

        static async Task ProduceSyncResults(IObservable<SyncResult<Song>> observable, ConcurrentQueue<SyncResult<Song>> buffer, CancellationTokenSource producerCts, CancellationToken token) 
        {
            try
            {
                // ForEachAsync awaits the whole sequence. Results that arrive after cancellation
                // are dropped rather than queued, and the token also ends the wait with an
                // exception.
                await observable.ForEachAsync(syncResult =>
                    {
                        if (!token.IsCancellationRequested)
                            buffer.Enqueue(syncResult);
                    }, 
                    token);
            }
            finally
            {
                // Signals the consumer to finish draining the buffer and stop, also when
                // ForEachAsync throws.
                producerCts.Cancel();
            }
        }

        /// <summary>
        /// Polls the queue on a pool thread and applies each result between BeginInit and EndInit,
        /// both run on the UI thread, so the grid view stays in init mode while a batch is applied.
        /// </summary>
        static Task ConsumeSyncResult(
            SongListF songList,
            SfDataGrid dataGrid,
            ConcurrentQueue<SyncResult<Song>> buffer,
            CancellationToken producerToken, CancellationToken token) =>
            Task.Run(async () =>
            {
                // isExpanded and needsExpanding persist across all results of one run, so
                // ExpandAllGroup runs at most once, after the first batch that actually added a
                // song.
                var isExpanded = false;
                var needsExpanding = false;

                // Wait for the producer's signal:
                while (!producerToken.IsCancellationRequested || buffer.Count > 0)
                {
                    // The pause after each result is 25 ms plus 1 ms per item, so 100 added songs
                    // give 125 ms. When a result has both lists, the removal count replaces the
                    // addition count.
                    var delay = 25;

                    while (buffer.TryDequeue(out var syncResult))
                    {
                        if (syncResult.Exception != null)
                            DebugHelper.Log("Partial sync failed with:" + syncResult.Exception);

                        await Helper.RunUiAndWait(() =>
                        {
                            dataGrid?.View?.BeginInit(true);
                        });
                        
                        try
                        {
                            if (syncResult.ItemsToAdd != null)
                            {
                                delay = 25 + syncResult.ItemsToAdd.Count;
                                
                                foreach (var song in syncResult.ItemsToAdd)
                                {
                                    // Items that are not SongF are skipped. After cancellation the
                                    // remaining items are skipped as well, and the following
                                    // Task.Delay then throws to end the loop.
                                    if (!(song is SongF songF) || token.IsCancellationRequested)
                                        continue;

                                    await songList.AddSong(songF, false);
                                    needsExpanding = true;
                                }
                            }

                            if (syncResult.ItemsToRemove != null)
                            {
                                delay = 25 + syncResult.ItemsToRemove.Count;

                                foreach (var song in syncResult.ItemsToRemove)
                                {
                                    if (token.IsCancellationRequested)
                                        continue;

                                    await songList.RemoveSong(song);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            DebugHelper.Log(e);
                        }
                        finally
                        {
                            // Runs even when adding or removing threw, so the view is not left in
                            // init mode after a failed batch.
                            await Helper.RunUiAndWait(() =>
                            {
                                dataGrid?.View?.EndInit();

                                if (needsExpanding && !isExpanded)
                                {
                                    isExpanded = true;
                                    dataGrid?.ExpandAllGroup();
                                }
                            });
                        }
                        
                        // With a cancelled token this delay throws TaskCanceledException. The
                        // exception leaves the consumer and reaches UpdatePlaylist's catch through
                        // Task.WhenAll.
                        await Task.Delay(delay, token);
                    }
                    
                    // No data in buffer but producer still works:
                    await Task.Delay(25, token);
                }
            }, token);

        /// <summary>
        /// Walks each syncId in order, yields additions in batches, and then yields one removal
        /// result. The UniqueIds of everything seen are gathered in totalSongsIds, so a song found
        /// under any syncId survives cleanup. With an empty syncIds list, every existing song ends
        /// up in the removal result.
        /// </summary>
        public IEnumerable<SyncResult<Song>> SyncFolders(List<string> syncIds, List<Song> existingSongs, CancellationToken token)
        {
            var totalSongsIds = new List<string>();
            var totalSongsIdsIsValid = true;
            
            foreach (var syncId in syncIds) //syncIds can contain paths or the library
            {
                if (token.IsCancellationRequested)
                    yield break;
               
                if (syncId == "library") //sync whole audio content library
                {
                    var temp = new List<Song>();
                    var library = DependencyService.Resolve<ILibrarySyncHelper>();
                    foreach (var librarySong in library.GetItems(token))
                    {
                        totalSongsIds.Add(librarySong.UniqueId);   
                        
                        if (existingSongs.All(es => es.UniqueId != librarySong.UniqueId))
                            temp.Add(librarySong);

                        // Library additions are flushed at 100 songs, since the check fires when
                        // the count reaches 100. Folder files further down are flushed at 50.
                        if (temp.Count > 99)
                        {
                            yield return new SyncResult<Song>(temp);
                            temp = new List<Song>();
                        }
                    }

                    if (temp.Count > 0)
                    {
                        yield return new SyncResult<Song>(temp);
                    }

                    continue;
                }
               
                foreach (var folderResult in LocalMusicService.GetItems(syncId))
                {
                    if (token.IsCancellationRequested)
                        yield break;

                    // A failed folder result clears totalSongsIdsIsValid, which skips the removal
                    // pass so that songs from a partly read folder are not deleted.
                    if (folderResult.HasException)
                    {
                        totalSongsIdsIsValid = false;
                        DebugHelper.Log("Local folder iteration failed with:" + folderResult.Exception);
                    }

                    if (!folderResult.HasValue) 
                        continue;
                    
                    var temp = new List<Song>();
                    // The batch restarts for each folder result, so one batch never mixes files
                    // from two results.
                    foreach (var (file, tree) in folderResult.Value)
                    {
                        if (token.IsCancellationRequested)
                            yield break;
                        
                        // Local files use their path as UniqueId. The path is recorded before
                        // metadata is read, so a file whose SetSongFromFile result is false is not
                        // added, yet it still keeps a matching existing song from removal.
                        var uniqueId = file.Path;
                        totalSongsIds.Add(uniqueId);

                        if (existingSongs.All(es => es.UniqueId != uniqueId))
                        {
                            Song item = new SongF();
                            // Fields are set inside the PreventPropertyUpdates scope.
                            // SetSongFromFile(...).Result blocks this iterator's thread until the
                            // file has been read.
                            using (item.PreventPropertyUpdates())
                            {
                                item.Token = syncId;
                                item.Tree = tree;
                                if (SongHelper.SetSongFromFile(file, item).Result)
                                    temp.Add(item);
                            }

                            if (temp.Count > 49)
                            {
                                yield return new SyncResult<Song>(temp);
                                temp = new List<Song>();
                            }
                        }
                    }

                    if (temp.Count > 0)
                    {
                        yield return new SyncResult<Song>(temp);
                    }
                }
            }
            
            //Cleanup, remove non existent songs
            if (totalSongsIdsIsValid)
            {
                // Matches by UniqueId against every id seen in this run. The result is yielded
                // even when removeItems is empty, with null as the additions list.
                var removeItems = new List<Song>();
                foreach (var item in existingSongs)
                {
                    if (token.IsCancellationRequested)
                        yield break;
                   
                    if (!totalSongsIds.Contains(item.UniqueId))
                        removeItems.Add(item);
                }

                yield return new SyncResult<Song>(null, removeItems);
            }
        }

        /// <summary>
        /// Same shape as the library branch of SyncFolders, but each syncId is read as a system
        /// playlist. totalSongsIdsIsValid is never cleared here, so the removal pass runs whenever
        /// the iteration is not cancelled.
        /// </summary>
        public IEnumerable<SyncResult<Song>> SyncSystemPlaylists(List<string> syncIds, List<Song> existingSongs,
            CancellationToken token)
        {
            var totalSongsIds = new List<string>();
            var totalSongsIdsIsValid = true;

            foreach (var syncId in syncIds)
            {
                if (token.IsCancellationRequested)
                    yield break;

                var temp = new List<Song>();
                var library = DependencyService.Resolve<ILibrarySyncHelper>();
                foreach (var librarySong in library.GetPlaylistItems(syncId, token))
                {
                    totalSongsIds.Add(librarySong.UniqueId);

                    if (existingSongs.All(es => es.UniqueId != librarySong.UniqueId))
                        temp.Add(librarySong);

                    if (temp.Count > 99)
                    {
                        yield return new SyncResult<Song>(temp);
                        temp = new List<Song>();
                    }
                }

                if (temp.Count > 0)
                {
                    yield return new SyncResult<Song>(temp);
                }
            }
            
            //Cleanup, remove non existent songs
            if (totalSongsIdsIsValid)
            {
                var removeItems = new List<Song>();
                foreach (var item in existingSongs)
                {
                    if (token.IsCancellationRequested)
                        yield break;
                   
                    if (!totalSongsIds.Contains(item.UniqueId))
                        removeItems.Add(item);
                }

                yield return new SyncResult<Song>(null, removeItems);
            }
        }

        public IEnumerable<SyncResult<Song>> SyncSpotify(List<string> syncIds, List<Song> existingSongs, CancellationToken token)
        {
            // Logs in once before any playlist is read, blocking on the login task, and only when
            // there are syncIds.
            if (syncIds.Any())
            {
                var login = SpotifyHelper.Login().Result;
            }

            var totalSongsIds = new List<string>();
            var totalSongsIdsIsValid = true;
            
            foreach (var syncId in syncIds) //syncIds can contain playlist spotify Ids
            {
                if (token.IsCancellationRequested)
                    yield break;
               
                foreach (var spotifyResult in SpotifyHelper.GetItems(syncId))
                {
                    if (token.IsCancellationRequested)
                        yield break;

                    // A Spotify error disables the removal pass, as it does for folders.
                    if (spotifyResult.HasException)
                    {
                        totalSongsIdsIsValid = false;
                        DebugHelper.Log("Spotify iteration failed with:" + spotifyResult.Exception);
                    }

                    // Each Spotify result yields exactly one SyncResult holding its new songs,
                    // with no size cap. The list is yielded even when it is empty.
                    if (spotifyResult.HasValue)
                    {
                        var temp = new List<Song>();
                        foreach (var song in spotifyResult.Value)
                        {
                            if (token.IsCancellationRequested)
                                yield break;

                            var uniqueId = song.UniqueId;
                            totalSongsIds.Add(uniqueId);
                            
                            if (existingSongs.All(es => es.UniqueId != uniqueId))
                                temp.Add(song);
                        }

                        yield return new SyncResult<Song>(temp);
                    }
                }
            }
            
            //Cleanup, remove non existent songs
            if (totalSongsIdsIsValid)
            {
                var removeItems = new List<Song>();
                foreach (var item in existingSongs)
                {
                    if (token.IsCancellationRequested)
                        yield break;
                   
                    if (!totalSongsIds.Contains(item.UniqueId))
                        removeItems.Add(item);
                }

                yield return new SyncResult<Song>(null, removeItems);
            }
        }
    }
}
