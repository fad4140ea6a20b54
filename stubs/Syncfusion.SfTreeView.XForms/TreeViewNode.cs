// Stand-in for Syncfusion.TreeView.Engine (Syncfusion.SfTreeView.XForms): the tree's nodes, with
// their content, children, expansion and check state, and the tree's mode enums.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Syncfusion.XForms.TreeView;

namespace Syncfusion.TreeView.Engine
{
    public enum CheckBoxMode
    {
        None,
        Default,
        Recursive
    }

    public enum AutoExpandMode
    {
        None
    }

    public class TreeViewNodeCollection : ObservableCollection<TreeViewNode>
    {
    }

    public class TreeViewNode : INotifyPropertyChanged
    {
        private readonly SfTreeView _treeView;
        private bool _isExpanded;
        private bool _showExpanderAnimation;
        private bool? _isChecked = false;

        internal TreeViewNode(SfTreeView treeView, object content, TreeViewNode parentNode)
        {
            _treeView = treeView;
            Content = content;
            ParentNode = parentNode;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Content { get; }

        public TreeViewNode ParentNode { get; }

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public TreeViewNodeCollection ChildNodes { get; } = new TreeViewNodeCollection();

        /// <summary>
        /// True when the node has children or its tree's LoadOnDemandCommand can load some: the
        /// node shows an expander.
        /// </summary>
        public bool HasChildNodes => ChildNodes.Count > 0 || _treeView.LoadOnDemandCommand?.CanExecute(this) == true;

        public bool IsExpanded
        {
            get => _isExpanded;
            set => Set(ref _isExpanded, value);
        }

        public bool ShowExpanderAnimation
        {
            get => _showExpanderAnimation;
            set => Set(ref _showExpanderAnimation, value);
        }

        /// <summary>
        /// Checked, unchecked, or null when only some of the children are checked.
        /// </summary>
        public bool? IsChecked
        {
            get => _isChecked;
            set
            {
                if (Set(ref _isChecked, value))
                {
                    _treeView.OnNodeChecked(this);
                }
            }
        }

        /// <summary>
        /// Adds a child node for each item (loading on demand).
        /// </summary>
        public void PopulateChildNodes(IEnumerable childItems)
        {
            foreach (var item in childItems)
            {
                ChildNodes.Add(_treeView.CreateNode(item, this));
            }
            OnPropertyChanged(nameof(HasChildNodes));
        }

        internal void InitChecked(bool? isChecked)
        {
            _isChecked = isChecked;
        }

        private bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
