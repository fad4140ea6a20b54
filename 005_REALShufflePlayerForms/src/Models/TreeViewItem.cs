using REALShufflePlayer.Forms.Helpers;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// The content of one storage tree node: a container (folder) or an item (file), with the
    /// name, subtitle and icon the tree's cell template shows.
    /// </summary>
    public class TreeViewItem<TFolder, TFile>
    {
        private readonly string _iconLight;
        private readonly string _iconDark;

        /// <summary>
        /// A container node. placeholderChild marks a node expected to have children; the tree's
        /// on-demand command decides whether the expander shows.
        /// </summary>
        public TreeViewItem(TFolder container, string displayName, string subTitle = null,
            string iconLight = null, string iconDark = null, bool placeholderChild = false)
        {
            Container = container;
            IsContainer = true;
            DisplayName = displayName;
            SubTitle = subTitle;
            _iconLight = iconLight;
            _iconDark = iconDark;
        }

        /// <summary>
        /// An item node.
        /// </summary>
        public TreeViewItem(TFile item, string displayName, string subTitle = null,
            string iconLight = null, string iconDark = null)
        {
            Item = item;
            DisplayName = displayName;
            SubTitle = subTitle;
            _iconLight = iconLight;
            _iconDark = iconDark;
        }

        public TFolder Container { get; }

        public TFile Item { get; }

        public bool IsContainer { get; }

        public bool IsItem => !IsContainer;

        public string DisplayName { get; set; }

        public string SubTitle { get; }

        public bool HasSubTitle => !string.IsNullOrEmpty(SubTitle);

        public bool IsCheckable => true;

        public double IconSize => 24d;

        /// <summary>
        /// The icon for the theme in force when the cell binds it.
        /// </summary>
        public string Icon => Helper.IsDark ? _iconDark : _iconLight;

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
