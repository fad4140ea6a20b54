using System;
using System.Collections.Generic;
using System.Linq;

namespace REALShufflePlayer.Forms.Interfaces
{
    /// <summary>
    /// In this namespace because the device lists' users (casting, media router) import it.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Removes every element that matches, one by one, so an observed collection reports
        /// each removal.
        /// </summary>
        public static void RemoveAll<T>(this IList<T> list, Func<T, bool> match)
        {
            foreach (var item in list.Where(match).ToList())
            {
                list.Remove(item);
            }
        }
    }
}
