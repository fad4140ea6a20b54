using REALShufflePlayer.Forms.Helpers;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// A node of the storage trees: a container (folder) or an item (file).
    /// </summary>
    public class TreeViewItem<TContainer, TItem>
    {
        private readonly string _iconLight;
        private readonly string _iconDark;

        /// <summary>
        /// Content that is a TContainer makes a container, else an item. The tree's on-demand
        /// command gives containers their expander, whatever placeholderChild says.
        /// </summary>
        public TreeViewItem(object content, string displayName, string subTitle = null, string iconLight = null, string iconDark = null, bool placeholderChild = false)
        {
            if (content is TContainer container)
            {
                Container = container;
                IsContainer = true;
            }
            else if (content is TItem item)
            {
                Item = item;
                IsItem = true;
            }

            DisplayName = displayName;
            SubTitle = subTitle;
            _iconLight = iconLight;
            _iconDark = iconDark;
        }

        public TContainer Container { get; }

        public TItem Item { get; }

        public bool IsContainer { get; }

        public bool IsItem { get; }

        public string DisplayName { get; set; }

        public string SubTitle { get; }

        public bool HasSubTitle => !string.IsNullOrEmpty(SubTitle);

        public string Icon => Helper.IsDark ? _iconDark : _iconLight;

        public double IconSize => 25;

        public bool IsCheckable => true;
    }
}
