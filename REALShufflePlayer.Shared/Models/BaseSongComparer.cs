/*
 * Shared base for song comparers. BaseCompare can first place played songs ahead, then compares
 * the field chosen by the sorting mode, and flips the sign when inverted. AlphanumCompare gives
 * text fields natural ordering with the same run-by-run digit and text logic as
 * AlphanumComparatorFast. Artist and album text come in as separate arguments from the caller
 * instead of being read from the songs.
 */
using System;

namespace REALShufflePlayer.Shared.Models
{
    public class BaseSongComparer
    {
        /// <summary>
        /// Returns negative, zero or positive as s1 sorts before, with or after s2. Numeric runs
        /// compare by value, with overflowing ones counted as int.MaxValue. Text runs use
        /// case-insensitive ordinal comparison, and a shared prefix falls back to the difference of
        /// total lengths.
        /// </summary>
        protected int AlphanumCompare(string s1, string s2)
        {
            int len1 = s1?.Length ?? 0;
            int len2 = s2?.Length ?? 0;
            int marker1 = 0;
            int marker2 = 0;

            while (marker1 < len1 && marker2 < len2)
            {
                char ch1 = s1[marker1];
                char ch2 = s2[marker2];

                char[] buffa = new char[len1];
                int loca = 0;
                char[] buffb = new char[len2];
                int locb = 0;
                do
                {
                    buffa[loca++] = ch1;
                    marker1++;

                    if (marker1 >= len1)
                    {
                        break;
                    }
                    ch1 = s1[marker1];
                } while (char.IsDigit(ch1) == char.IsDigit(buffa[0]));

                do
                {
                    buffb[locb++] = ch2;
                    marker2++;

                    if (marker2 >= len2)
                    {
                        break;
                    }
                    ch2 = s2[marker2];
                } while (char.IsDigit(ch2) == char.IsDigit(buffb[0]));

                var result1 = new string(buffa, 0, loca);
                var result2 = new string(buffb, 0, locb);

                int result;
                if (char.IsDigit(buffa[0]) && char.IsDigit(buffb[0]))
                {
                    if (!int.TryParse(result1, out int thisNumericChunk))
                    {
                        thisNumericChunk = int.MaxValue;
                    }

                    if (!int.TryParse(result2, out int thatNumericChunk))
                    {
                        thatNumericChunk = int.MaxValue;
                    }
                    result = thisNumericChunk.CompareTo(thatNumericChunk);
                }
                else
                {
                    result = string.Compare(result1, result2, StringComparison.OrdinalIgnoreCase);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            return len1 - len2;
        }

        protected int BaseCompare(
            Song songX,
            Song songY,
            string displayArtistX,
            string displayArtistY,
            string displayAlbumX,
            string displayAlbumY,
            bool isShowingPlayed,
            SortingMode sortingMode,bool isInverted)
        {
            #region played check

            // The played check runs before the sorting mode and returns directly, so isInverted
            // never flips the order of played songs.
            if (isShowingPlayed)
            {
                if (songX.Played || songY.Played)
                {
                    if (songX.Played != songY.Played)
                    {
                        // A played song sorts before an unplayed one whatever the sorting mode.
                        return songX.Played ? -1 : 1;
                    }
                    else
                    {
                        // When both are played, the higher Order comes first, e.g. Order 5 before
                        // Order 3, and equal Orders count as equal.
                        return songX.Order == songY.Order
                            ? 0
                            : songX.Order > songY.Order ? -1 : 1;
                    }
                }
            }
            #endregion

            #region compare
            int comp = 0;
            // The chosen field decides only when neither song is played or played songs are not
            // shown. Duration, Bitrate and Date use their own CompareTo.
            switch (sortingMode)
            {
                case SortingMode.Artist:
                    comp = AlphanumCompare(displayArtistX, displayArtistY);
                    break;
                case SortingMode.Title:
                    comp = AlphanumCompare(songX.Title, songY.Title);
                    break;
                case SortingMode.Duration:
                    comp = songX.Duration.CompareTo(songY.Duration);
                    break;
                case SortingMode.Album:
                    comp = AlphanumCompare(displayAlbumX, displayAlbumY);
                    break;
                case SortingMode.Bitrate:
                    comp = songX.Bitrate.CompareTo(songY.Bitrate);
                    break;
                case SortingMode.Date:
                    comp = songX.Date.CompareTo(songY.Date);
                    break;
                case SortingMode.Path:
                    comp = AlphanumCompare(songX.Path, songY.Path);
                    break;
                // An unrecognised sorting mode leaves comp at 0, so the pair counts as equal and
                // inversion has no effect.
                default:
                    break;
            }
            #endregion
            return isInverted ? -1 * comp : comp;
        }
    }
}
