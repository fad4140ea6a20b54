/*
 * Reads songs and playlists from the Android MediaStore through the content resolver. GetItems and
 * GetPlaylistItems differ only in the content URI they pass to ReadSongs. ReadSongs lazily walks a
 * cursor restricted to music rows and turns each row into a SongF through ToSong. GetPlaylists
 * reads the id and name of every playlist.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Database;
using Android.Provider;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;

[assembly: Dependency(typeof(REALShufflePlayer.Forms.Droid.Dependencies.LibrarySyncHelper))]
namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    /// <summary>
    /// The device's music library and its playlists, read from MediaStore. Library songs are
    /// identified by their file path, like folder songs.
    /// </summary>
    public class LibrarySyncHelper : ILibrarySyncHelper
    {
        /// <summary>
        /// ToSong reads these columns by position, so their order here must match its indexes 0 to
        /// 5.
        /// </summary>
        private static readonly string[] s_songColumns =
        {
            MediaStore.Audio.Media.InterfaceConsts.Data,
            MediaStore.Audio.Media.InterfaceConsts.Title,
            MediaStore.Audio.Media.InterfaceConsts.Artist,
            MediaStore.Audio.Media.InterfaceConsts.Album,
            MediaStore.Audio.Media.InterfaceConsts.Duration,
            MediaStore.Audio.Media.InterfaceConsts.DateAdded
        };

        public IEnumerable<Song> GetItems(CancellationToken token)
        {
            return ReadSongs(MediaStore.Audio.Media.ExternalContentUri, token);
        }

        public IEnumerable<Song> GetPlaylistItems(string playlistId, CancellationToken token)
        {
            // The id must be the decimal MediaStore id that GetPlaylists writes; anything else
            // makes long.Parse throw.
            return ReadSongs(MediaStore.Audio.Playlists.Members.GetContentUri("external", long.Parse(playlistId)), token);
        }

        public Task<List<SystemPlaylist>> GetPlaylists()
        {
            var playlists = new List<SystemPlaylist>();

            using (var cursor = Android.App.Application.Context.ContentResolver.Query(MediaStore.Audio.Playlists.ExternalContentUri,
                new[] { MediaStore.Audio.Playlists.InterfaceConsts.Id, MediaStore.Audio.Playlists.InterfaceConsts.Name }, null, null, null))
            {
                // A null cursor from a failed query gives an empty list.
                while (cursor != null && cursor.MoveToNext())
                    playlists.Add(new SystemPlaylist { Id = cursor.GetLong(0).ToString(), Name = cursor.GetString(1) });
            }

            return Task.FromResult(playlists);
        }

        /// <summary>
        /// As an iterator, this queries only once enumerated, and the cursor closes when
        /// enumeration ends or the enumerator is disposed. A cancelled token ends the sequence
        /// early without throwing.
        /// </summary>
        private static IEnumerable<Song> ReadSongs(Android.Net.Uri uri, CancellationToken token)
        {
            using (var cursor = Android.App.Application.Context.ContentResolver.Query(uri, s_songColumns,
                MediaStore.Audio.Media.InterfaceConsts.IsMusic + " != 0", null, null))
            {
                while (cursor != null && cursor.MoveToNext() && !token.IsCancellationRequested)
                    yield return ToSong(cursor);
            }
        }

        private static Song ToSong(ICursor cursor)
        {
            var path = cursor.GetString(0);
            var song = new SongF();

            using (song.PreventPropertyUpdates())
            {
                song.Token = path;
                song.Path = path;
                // The file path serves as token, path and unique id alike.
                song.UniqueId = path;
                song.Title = cursor.GetString(1);
                song.Artist = cursor.GetString(2);
                song.Album = cursor.GetString(3);
                // Duration is stored in milliseconds, so 215000 gives 3:35. DateAdded is Unix
                // seconds, and its DateTime part is UTC clock time with an unspecified Kind.
                song.Duration = TimeSpan.FromMilliseconds(cursor.GetLong(4));
                song.Date = DateTimeOffset.FromUnixTimeSeconds(cursor.GetLong(5)).DateTime;
                song.Type = SongListType.LocalDevice;
            }

            return song;
        }
    }
}
