// Stand-in for Syncfusion.XForms.TreeView.SfTreeView: a tree of nodes built from ItemsSource,
// loading children on demand through LoadOnDemandCommand, with check boxes kept in CheckedItems;
// nothing is drawn. The host simulates touch with TapNode, ExpandNode and CollapseNode.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Syncfusion.TreeView.Engine;
using Xamarin.Forms;

namespace Syncfusion.XForms.TreeView
{
    public enum ItemTemplateContextType
    {
        Item,
        Node
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple,
        Extended
    }

    public class SfTreeView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfTreeView), null,
            propertyChanged: (b, o, n) => ((SfTreeView)b).OnItemsSourceChanged(o as INotifyCollectionChanged));

        public static readonly BindableProperty CheckedItemsProperty = BindableProperty.Create(nameof(CheckedItems), typeof(ObservableCollection<object>), typeof(SfTreeView), null,
            defaultValueCreator: b => new ObservableCollection<object>());

        public static readonly BindableProperty LoadOnDemandCommandProperty = BindableProperty.Create(nameof(LoadOnDemandCommand), typeof(ICommand), typeof(SfTreeView));

        private bool _checking;

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The contents of the checked nodes.
        /// </summary>
        public ObservableCollection<object> CheckedItems
        {
            get => (ObservableCollection<object>)GetValue(CheckedItemsProperty);
            set => SetValue(CheckedItemsProperty, value);
        }

        /// <summary>
        /// Asked with the node whether it can load children (it then shows an expander) and run with
        /// it when the node is expanded.
        /// </summary>
        public ICommand LoadOnDemandCommand
        {
            get => (ICommand)GetValue(LoadOnDemandCommandProperty);
            set => SetValue(LoadOnDemandCommandProperty, value);
        }

        public TreeViewNodeCollection Nodes { get; } = new TreeViewNodeCollection();

        public CheckBoxMode CheckBoxMode { get; set; }

        public AutoExpandMode AutoExpandMode { get; set; }

        public SelectionMode SelectionMode { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        public ItemTemplateContextType ItemTemplateContextType { get; set; }

        /// <summary>
        /// Host: a tap on a node raises ItemTapped.
        /// </summary>
        public void TapNode(TreeViewNode node)
        {
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(node));
        }

        /// <summary>
        /// Host: a tap on a node's expander. LoadOnDemandCommand loads and expands the node when it
        /// can; otherwise a node with children expands.
        /// </summary>
        public void ExpandNode(TreeViewNode node)
        {
            var command = LoadOnDemandCommand;
            if (command != null && command.CanExecute(node))
            {
                command.Execute(node);
            }
            else if (node.ChildNodes.Count > 0)
            {
                node.IsExpanded = true;
            }
        }

        public void CollapseNode(TreeViewNode node)
        {
            node.IsExpanded = false;
        }

        /// <summary>
        /// A new node is checked when its content is in CheckedItems or, recursively, when its parent
        /// is checked.
        /// </summary>
        internal TreeViewNode CreateNode(object content, TreeViewNode parentNode)
        {
            var node = new TreeViewNode(this, content, parentNode);
            var isChecked = CheckedItems?.Contains(content) == true
                || (CheckBoxMode == CheckBoxMode.Recursive && parentNode?.IsChecked == true);
            node.InitChecked(isChecked);
            if (isChecked)
            {
                UpdateCheckedItems(node);
            }
            return node;
        }

        /// <summary>
        /// Keeps CheckedItems in step; in recursive mode the children take the node's state and each
        /// parent becomes checked, unchecked or (mixed) null from its children.
        /// </summary>
        internal void OnNodeChecked(TreeViewNode node)
        {
            UpdateCheckedItems(node);
            if (_checking || CheckBoxMode != CheckBoxMode.Recursive)
            {
                return;
            }
            _checking = true;
            if (node.IsChecked.HasValue)
            {
                SetChildrenChecked(node, node.IsChecked);
            }
            for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                var states = parent.ChildNodes.Select(c => c.IsChecked).Distinct().ToList();
                parent.IsChecked = states.Count == 1 ? states[0] : null;
            }
            _checking = false;
        }

        private void SetChildrenChecked(TreeViewNode node, bool? isChecked)
        {
            foreach (var child in node.ChildNodes)
            {
                child.IsChecked = isChecked;
                SetChildrenChecked(child, isChecked);
            }
        }

        private void UpdateCheckedItems(TreeViewNode node)
        {
            var checkedItems = CheckedItems;
            if (checkedItems == null)
            {
                return;
            }
            if (node.IsChecked == true && !checkedItems.Contains(node.Content))
            {
                checkedItems.Add(node.Content);
            }
            else if (node.IsChecked != true)
            {
                checkedItems.Remove(node.Content);
            }
        }

        private void OnItemsSourceChanged(INotifyCollectionChanged oldSource)
        {
            if (oldSource != null)
            {
                oldSource.CollectionChanged -= OnSourceCollectionChanged;
            }
            if (ItemsSource is INotifyCollectionChanged source)
            {
                source.CollectionChanged += OnSourceCollectionChanged;
            }
            Nodes.Clear();
            OnSourceCollectionChanged(null, null);
        }

        /// <summary>
        /// Root nodes follow ItemsSource; a node whose item stays keeps its state and children.
        /// </summary>
        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var nodes = (ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
                .Select(item => Nodes.FirstOrDefault(n => Equals(n.Content, item)) ?? CreateNode(item, null))
                .ToList();
            Nodes.Clear();
            foreach (var node in nodes)
            {
                Nodes.Add(node);
            }
        }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(TreeViewNode node)
        {
            Node = node;
        }

        public TreeViewNode Node { get; }
    }
}
