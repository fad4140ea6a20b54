/*
 * Extends ListView with cell recycling plus long-click and refresh-request events that are raised
 * only when callers invoke the matching public methods.
 */
using System;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Views
{
    public class CustomListView : ListView
    {
        public event EventHandler<ItemTappedEventArgs> LongClicked;
        public event EventHandler OnRefreshData;

        /// <summary>
        /// RecycleElement reuses row cells as the list scrolls.
        /// </summary>
        public CustomListView() : base(ListViewCachingStrategy.RecycleElement) { }

        public int FirstVisiblePosition { get; set; }

        public int LastVisiblePosition { get; set; }

        /// <summary>
        /// Without an item, the event reports the current SelectedItem instead, which is null if
        /// nothing is selected.
        /// </summary>
        public void OnLongClicked(object item = null)
        {
            if(item != null)
            {
                LongClicked?.Invoke(this, new ItemTappedEventArgs(this, item));
            } else
            {
                LongClicked?.Invoke(this, new ItemTappedEventArgs(this, SelectedItem));
            }      
        }

        public void RefreshData()
        {
            OnRefreshData?.Invoke(this, EventArgs.Empty);
        }
    }
}
