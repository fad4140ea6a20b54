/*
 * Maps UI state to image file names for buttons and column headers. Each sortable-column method
 * takes isSorting and inverted. While that column is the sort key it returns the shared arrow
 * icon: "arrow.png" when inverted and "arrowdown.png" otherwise. When the column is not sorting it
 * returns the column's own icon. Toggle methods pick an on or off image, and Check, Dislike and
 * Like also take white to choose a white variant.
 */
using System.ComponentModel;

namespace REALShufflePlayer.Forms.Helpers
{
    [Localizable(false)]
    static class Shapes
    {
        /// <summary>
        /// Album(true, false) gives "arrowdown.png" and Album(true, true) gives "arrow.png".
        /// Album(false, either value) gives "album.png", because the inverted flag only matters
        /// while sorting.
        /// </summary>
        internal static string Album(bool isSorting, bool inverted)
        {
            var iconShapeSort = inverted ? "arrow.png" : "arrowdown.png";
            if (isSorting)
            {
                return iconShapeSort;
            }
            else
            {
                return "album.png";
            }
        }


        internal static string Artist(bool isSorting, bool inverted)
        {
            var iconShapeSort = inverted ? "arrow.png" : "arrowdown.png";
            if (isSorting)
            {
                return iconShapeSort;
            }
            else
            {
                return "artist.png";
            }
        }


        internal static string Bitrate(bool isSorting, bool inverted)
        {
            var iconShapeSort = inverted ? "arrow.png" : "arrowdown.png";
            if (isSorting)
            {
                return iconShapeSort;
            }
            else
            {
                return "bitrate.png";
            }
        }

        internal static string Cast(bool on)
        {
            if (!on)
            {
                return "cast.png";
            }
            return "caston.png";
        }

        /// <summary>
        /// The white flag is checked first and selects the white image set. The on flag then picks
        /// the on or off image within that set, which gives four possible names.
        /// </summary>
        internal static string Check(bool on, bool white)
        {
            if (white)
            {
                if (!on)
                {
                    return "checkoffwhite.png";
                }
                return "checkonwhite.png";
            }
            if (!on)
            {
                return "checkoff.png";
            }
            return "checkon.png";
        }

        internal static string Date(bool isSorting, bool inverted)
        {
            var iconShapeSort = inverted ? "arrow.png" : "arrowdown.png";
            if (isSorting)
            {
                return iconShapeSort;
            }
            else
            {
                return "date.png";
            }
        }

        /// <summary>
        /// Makes the same four-way pick as Check. Dislike(true, true) gives "dislikeonwhite.png"
        /// and Dislike(false, false) gives "dislikeoff.png".
        /// </summary>
        internal static string Dislike(bool on, bool white)
        {
            if(white)
            {
                if(!on)
                {
                    return "dislikeoffwhite.png";
                }
                return "dislikeonwhite.png";
            }
            if (!on)
            {
                return "dislikeoff.png";
            }
            return "dislikeon.png";
        }

        /// <summary>
        /// Unlike Album, Artist, Bitrate, Date and Title, the icon shown when not sorting is a
        /// white-named file, "clockwhite.png". Link does the same with "linkwhite.png".
        /// </summary>
        internal static string Duration(bool isSorting, bool inverted)
        {
            var iconShapeSort = inverted ? "arrow.png" : "arrowdown.png";
            if (isSorting)
            {
                return iconShapeSort;
            }
            else
            {
                return "clockwhite.png";
            }
        }

        internal static string Filter(bool on)
        {
            if (!on)
            {
                return "filteroff.png";
            }
            return "filteron.png";
        }

        internal static string Heart(bool on)
        {
            if (!on)
            {
                return "heartoff.png";
            }
            return "hearton.png";
        }

        /// <summary>
        /// Mirrors Dislike: white chooses the white set and on chooses within it, so Like(true,
        /// false) gives "likeon.png".
        /// </summary>
        internal static string Like(bool on, bool white)
        {
            if (white)
            {
                if (!on)
                {
                    return "likeoffwhite.png";
                }
                return "likeonwhite.png";
            }
            if (!on)
            {
                return "likeoff.png";
            }
            return "likeon.png";
        }

        internal static string Link(bool isSorting, bool inverted)
        {
            var iconShapeSort = inverted ? "arrow.png" : "arrowdown.png";
            if (isSorting)
            {
                return iconShapeSort;
            }
            else
            {
                return "linkwhite.png";
            }
        }

        internal static string Shuffle(bool on)
        {
            if (!on)
            {
                return "shuffleoff.png";
            }
            return "shuffleon.png";
        }

        /// <summary>
        /// Takes no white flag, so it always returns one of two names, "smartshuffleon.png" or
        /// "smartshuffleoff.png".
        /// </summary>
        internal static string SmartShuffle(bool on)
        {
            if (!on)
            {
                return "smartshuffleoff.png";
            }
            return "smartshuffleon.png";
        }

        /// <summary>
        /// Follows the same sort rule as Album. Only the icon for the non-sorting case,
        /// "title.png", differs.
        /// </summary>
        internal static string Title(bool isSorting, bool inverted)
        {
            var iconShapeSort = inverted ? "arrow.png" : "arrowdown.png";
            if (isSorting)
            {
                return iconShapeSort;
            }
            else
            {
                return "title.png";
            }
        }
    }
}
