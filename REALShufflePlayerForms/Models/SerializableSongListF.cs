/*
 * Makes a serializable snapshot of a SongListF, holding its queued songs and all its songs as
 * plain List<SongF> copies. From rebuilds a live SongListF from such a snapshot.
 */
using System.Collections.Generic;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.Models
{
    public class SerializableSongListF : SerializableSongList
    {
        /// <summary>
        /// Leaves both lists unset, so they stay null until something assigns them.
        /// </summary>
        public SerializableSongListF()
        {
        }

        public SerializableSongListF(bool init) : base(init)
        {
            QueuedSongs = new List<SongF>();
            Songs = new List<SongF>();
        }

        public SerializableSongListF(SongListF songList) : base(songList)
        {
            List<SongF> queuedSongs = null;
            // Repeats the copy until the List constructor finishes without throwing; any exception
            // during a copy attempt is dropped and the loop tries again.
            while (queuedSongs is null)
            {
                try
                {
                    queuedSongs = new List<SongF>(songList.QueuedSongs);
                }
                catch
                {
                    queuedSongs = null;
                }
            }

            QueuedSongs = queuedSongs;

            List<SongF> songs = null;
            while (songs is null)
            {
                try
                {
                    songs = new List<SongF>(songList.Songs);
                }
                catch
                {
                    songs = null;
                }
            }

            Songs = songs;
        }

        public List<SongF> QueuedSongs { get; set; }

        public List<SongF> Songs { get; set; }

        public static SongListF From(SerializableSongListF copy)
        {
            var songList = new SongListF();
            SetFromCopy(copy, songList);
            // The queued list is handed over as the same instance, while Songs is copied into a
            // new ObservableCollection.
            songList.QueuedSongs = copy.QueuedSongs;
            songList.Songs= new System.Collections.ObjectModel.ObservableCollection<SongF>(copy.Songs);
            return songList;
        }
    }
}
