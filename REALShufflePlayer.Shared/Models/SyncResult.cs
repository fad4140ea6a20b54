using System;
using System.Collections.Generic;

namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// One batch of a sync: items to add, items to remove and the failure met, if any.
    /// </summary>
    public class SyncResult<T>
    {
        public SyncResult(List<T> itemsToAdd, List<T> itemsToRemove = null)
        {
            ItemsToAdd = itemsToAdd;
            ItemsToRemove = itemsToRemove;
        }

        public List<T> ItemsToAdd { get; }

        public List<T> ItemsToRemove { get; }

        public Exception Exception { get; set; }
    }
}
