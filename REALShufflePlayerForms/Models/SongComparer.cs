/*
 * Gives the grid a comparer that handles two kinds of item. Two songs are passed to BaseCompare
 * along with their display artist and album and the current shuffle and inversion flags. Two
 * groups whose key is a PlayedBool are ordered by the first group's key. Any other pair counts as
 * a tie.
 */
using System.Collections.Generic;
using Syncfusion.Data;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// Orders songs and their played/unplayed groups in the grid; sorting state is read from the
    /// given list, else from the current playback list, at each comparison.
    /// </summary>
    public class SongComparer : BaseSongComparer, IComparer<object>, ISortDirection
    {
        private readonly SongListF _list;

        public SongComparer(SortingMode sortingMode, SongListF list = null)
        {
            SortingMode = sortingMode;
            _list = list;
        }

        /// <summary>
        /// With no list given to the constructor, each read falls back to the playback controller's
        /// current list, which can differ from one comparison to the next.
        /// </summary>
        private SongListF Songs => _list ?? PlaybackController.Instance.Songs;

        public int Compare(object x, object y)
        {
            if (x is SongF xSong && y is SongF ySong)
            {
                // The display names replace an empty artist or album with the localized Unknown
                // text, so such songs sort together under that text.
                return BaseCompare(xSong, ySong, xSong.DisplayArtist, ySong.DisplayArtist, xSong.DisplayAlbum, ySong.DisplayAlbum, IsShowingPlayed, SortingMode, IsInverted);
            }

            if (x is Group xGroup
                && y is Group
                && xGroup.Key is PlayedBool)
            {
                // Only x's key decides the result: a Played x returns 1 and an Unplayed x returns
                // -1.
                return ((PlayedBool)xGroup.Key).Value
                    ? 1
                    : -1;
            }

            return 0;
        }

        public bool IsInverted => Songs != null && Songs.InvertSorting;

        /// <summary>
        /// True only when a list exists and both Shuffle and SmartShuffle are on.
        /// </summary>
        public bool IsShowingPlayed => Songs != null && Songs.Shuffle && Songs.SmartShuffle;

        public ListSortDirection SortDirection { get; set; }

        public SortingMode SortingMode { get; set; }
    }
}
