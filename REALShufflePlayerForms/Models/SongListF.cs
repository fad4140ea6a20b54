using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// A playlist with its songs and playback queue. Songs are kept in the list's sort order and
    /// changed on the UI thread, as the grid shows them.
    /// </summary>
    public class SongListF : SongList
    {
        /// <summary>The built-in lists' names, which are also their file names.</summary>
        internal static readonly string[] BuiltInNames = { "tmp.jrsp", "favorites.jrsp", "library.jrsp" };

        public SongListF()
        {
        }

        /// <summary>
        /// A new list, with a new save file name.
        /// </summary>
        public SongListF(string name)
        {
            Name = name;
            SaveFilename = Guid.NewGuid().ToString("D");
        }

        /// <summary>
        /// File extensions, with their dot, of the audio files a list takes.
        /// </summary>
        public static IEnumerable<string> SupportedAudio { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".mp3", ".m4a", ".aac", ".ogg", ".opus", ".flac", ".wav", ".wma"
        };

        public ObservableCollection<SongF> Songs { get; set; } = new ObservableCollection<SongF>();

        public List<SongF> QueuedSongs { get; set; } = new List<SongF>();

        /// <summary>
        /// The kind of list, from the source it syncs from.
        /// </summary>
        public SongListType Type
        {
            get
            {
                if (LinkedData != null)
                {
                    return SongListType.Linked;
                }

                if (!string.IsNullOrEmpty(FolderToken))
                {
                    return SongListType.Local;
                }

                if (OneDrivePath != null)
                {
                    return SongListType.OneDrive;
                }

                if (!string.IsNullOrEmpty(GoogleDriveParentId))
                {
                    return SongListType.GoogleDrive;
                }

                if (!string.IsNullOrEmpty(SpotifyIdWithType))
                {
                    return SongListType.Spotify;
                }

                if (!string.IsNullOrEmpty(YoutubePlaylistId))
                {
                    return SongListType.YouTube;
                }

                return string.IsNullOrEmpty(SystemPlaylistId) ? SongListType.UserList : SongListType.System;
            }
        }

        /// <summary>
        /// Adds the song at its place in the sort order, unless checkForDuplicate finds a song with
        /// its UniqueId already there.
        /// </summary>
        public async Task AddSong(SongF song, bool checkForDuplicate = true)
        {
            if (checkForDuplicate && await ContainsAsync(song))
            {
                return;
            }

            await Helper.RunUiAndWait(() => Songs.AddSorted(song, new SongComparer(SortingMode, this)));
        }

        /// <summary>
        /// Removes the song with the same UniqueId from the songs and from the queue.
        /// </summary>
        public async Task RemoveSong(Song song)
        {
            await Helper.RunUiAndWait(() =>
            {
                foreach (var present in Songs.Where(s => s.UniqueId == song.UniqueId).ToList())
                {
                    Songs.Remove(present);
                }

                QueuedSongs.RemoveAll(s => s.UniqueId == song.UniqueId);
            });
        }

        public Task<bool> ContainsAsync(SongF song)
        {
            return Task.Run(() => Songs.ToList().Any(s => s.UniqueId == song.UniqueId));
        }

        public SongListMeta GetMeta()
        {
            string filename = BuiltInNames.Contains(Name) ? Name : SaveFilename + ".jrsp";
            string id = FolderToken
                        ?? OneDrivePath?.ToStringPath()
                        ?? GoogleDriveParentId
                        ?? SpotifyIdWithType
                        ?? YoutubePlaylistId
                        ?? SystemPlaylistId
                        ?? LinkedData?.GetUniqueId();
            return new SongListMeta(Name, filename, id, Type, Helper.IsDark);
        }

        public bool IsFiltered()
        {
            return Filter != null
                   && (!string.IsNullOrEmpty(Filter.SearchString)
                       || Filter.LikeFilter != LikeFilter.All
                       || Filter.TimeFilter != TimeFilter.None
                       || Filter.DurationFilter != DurationFilter.None);
        }

        /// <summary>
        /// True when the list has a source to sync from.
        /// </summary>
        public bool IsRefreshable()
        {
            return Type != SongListType.UserList;
        }

        /// <summary>
        /// True when the list syncs from an online source.
        /// </summary>
        public bool IsRemote()
        {
            var type = Type;
            return type == SongListType.OneDrive
                   || type == SongListType.GoogleDrive
                   || type == SongListType.YouTube
                   || type == SongListType.Spotify;
        }

        public void SetFilter(SongFilter filter)
        {
            Filter = filter;
        }

        /// <summary>
        /// Marks the songs played, in the order given, after the songs played so far.
        /// </summary>
        public void MoveSongsToPlayed(IList<SongF> songs)
        {
            foreach (var song in songs.Where(s => !s.Played))
            {
                song.Order = ++Order;
                song.Played = true;
            }
        }

        public void MoveSongsToUnplayed(IList<SongF> songs)
        {
            foreach (var song in songs)
            {
                song.Played = false;
                song.Order = 0;
            }
        }

        public void ResetPlayedSongs()
        {
            MoveSongsToUnplayed(Songs.ToList());
            Order = 0;
        }

        public void AddSongsToQueue(IList<SongF> songs)
        {
            QueuedSongs.AddRange(songs.Where(s => !QueuedSongs.Contains(s)));
        }

        public void RemoveSongsFromQueue(IList<SongF> songs)
        {
            QueuedSongs.RemoveAll(songs.Contains);
        }
    }
}
