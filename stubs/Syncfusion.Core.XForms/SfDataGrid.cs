// Stand-in for Syncfusion.SfDataGrid.XForms.SfDataGrid: a grid that filters, sorts, groups and
// selects its ItemsSource without drawing. Row 0 is the header row; with grouping each group's
// caption row precedes its records. The host simulates touch with TapRow, LongPressRow, TapHeader
// and SwipeRow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Syncfusion.Data;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public class SfDataGrid : View, IDisposable
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfDataGrid), null,
            propertyChanged: (b, o, n) => ((SfDataGrid)b).OnItemsSourceChanged());

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfDataGrid), null, BindingMode.TwoWay,
            coerceValue: (b, v) => ((SfDataGrid)b).View?.Records.Contains(v) == true ? v : null,
            propertyChanged: (b, o, n) => ((SfDataGrid)b).OnSelectedItemChanged(n));

        private bool _loaded;
        private bool _syncingSelection;

        public SfDataGrid()
        {
            SelectionController = new GridSelectionController(this);
            SortColumnDescriptions.CollectionChanged += (s, e) => View?.Refresh();
            GroupColumnDescriptions.CollectionChanged += (s, e) => View?.Refresh();
            SortComparers.CollectionChanged += (s, e) => View?.Refresh();
            SelectedItems.CollectionChanged += (s, e) => OnSelectedItemsChanged();
        }

        public event EventHandler<GridLoadedEventArgs> GridLoaded;
        public event EventHandler<GridViewCreatedEventArgs> GridViewCreated;
        public event EventHandler<GridTappedEventArgs> GridTapped;
        public event EventHandler<GridLongPressedEventArgs> GridLongPressed;
        public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<DataGridSortColumnsChangingEventArgs> SortColumnsChanging;
        public event EventHandler<SwipeStartedEventArgs> SwipeStarted;
        public event EventHandler<SwipingEventArgs> Swiping;
        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The records as shown; null until ItemsSource is set.
        /// </summary>
        public GridCollectionView View { get; private set; }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public DataGridStyle GridStyle { get; set; } = new DataGridStyle();

        public ObservableCollection<SortComparer> SortComparers { get; } = new ObservableCollection<SortComparer>();

        public ObservableCollection<SortColumnDescription> SortColumnDescriptions { get; } = new ObservableCollection<SortColumnDescription>();

        public ObservableCollection<GroupColumnDescription> GroupColumnDescriptions { get; } = new ObservableCollection<GroupColumnDescription>();

        /// <summary>
        /// When true and no column is declared, a column is made for each public property of the
        /// first record of a new ItemsSource.
        /// </summary>
        public bool AutoGenerateColumns { get; set; } = true;

        public bool AllowSorting { get; set; }

        public bool AllowSwiping { get; set; }

        public LiveDataUpdateMode LiveDataUpdateMode { get; set; }

        public SelectionMode SelectionMode { get; set; }

        /// <summary>
        /// The selected record (the last one selected in multiple mode); a record that has no row is
        /// refused and reads back as null.
        /// </summary>
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public GridSelectionController SelectionController { get; }

        /// <summary>
        /// The row index last scrolled to by ScrollToRowIndex (for the host's screen).
        /// </summary>
        public int ScrollRowIndex { get; private set; }

        public int ResolveToRowIndex(object record)
        {
            var index = View?.DisplayElements.IndexOf(record) ?? -1;
            return index < 0 ? -1 : index + 1;
        }

        /// <summary>
        /// Only stores rowIndex in ScrollRowIndex; canAnimate and position are ignored and nothing
        /// moves, whereas Syncfusion's grid scrolls that row into view.
        /// </summary>
        public void ScrollToRowIndex(int rowIndex, bool canAnimate, ScrollToPosition position)
        {
            ScrollRowIndex = rowIndex;
        }

        /// <summary>
        /// Groups never collapse here, so they are all expanded already.
        /// </summary>
        public void ExpandAllGroup()
        {
        }

        public void Dispose()
        {
            View?.Detach();
            View = null;
            ClearSelection();
        }

        /// <summary>
        /// The record or group caption shown at a row index; null for the header row or out of range.
        /// </summary>
        public object GetRowData(int rowIndex)
        {
            var elements = View?.DisplayElements;
            return elements != null && rowIndex > 0 && rowIndex <= elements.Count ? elements[rowIndex - 1] : null;
        }

        /// <summary>
        /// Host: a tap on a row selects or (multiple mode) toggles its record, raising
        /// SelectionChanged, then raises GridTapped.
        /// </summary>
        public void TapRow(int rowIndex)
        {
            var data = GetRowData(rowIndex);
            if (data != null && !(data is Group) && SelectionMode != SelectionMode.None)
            {
                var added = new List<object>();
                var removed = new List<object>();
                if (SelectionMode == SelectionMode.Multiple && SelectedItems.Contains(data))
                {
                    removed.Add(data);
                    SelectedItems.Remove(data);
                }
                else if (SelectionMode == SelectionMode.Multiple)
                {
                    added.Add(data);
                    SelectedItems.Add(data);
                }
                else if (!SelectedItems.Contains(data))
                {
                    removed.AddRange(SelectedItems);
                    added.Add(data);
                    SelectedItem = data;
                }
                if (added.Count + removed.Count > 0)
                {
                    SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(added, removed));
                }
            }
            GridTapped?.Invoke(this, new GridTappedEventArgs(data));
        }

        /// <summary>
        /// Host: a long press on a row raises GridLongPressed.
        /// </summary>
        public void LongPressRow(int rowIndex)
        {
            GridLongPressed?.Invoke(this, new GridLongPressedEventArgs(GetRowData(rowIndex)));
        }

        /// <summary>
        /// Host: a tap on a column header fires the tap gestures of its header template and, when
        /// AllowSorting, sorts by that column alone, ascending first and then toggling, after
        /// raising SortColumnsChanging.
        /// </summary>
        public void TapHeader(string columnName)
        {
            if (Columns.FirstOrDefault(c => c.MappingName == columnName)?.HeaderTemplate?.CreateContent() is View header)
            {
                foreach (var tap in header.GestureRecognizers.OfType<TapGestureRecognizer>())
                {
                    tap.SendTapped(header);
                }
            }
            if (!AllowSorting)
            {
                return;
            }
            var ascending = SortColumnDescriptions.FirstOrDefault(d => d.ColumnName == columnName)?.SortDirection != ListSortDirection.Ascending;
            var added = new SortColumnDescription { ColumnName = columnName, SortDirection = ascending ? ListSortDirection.Ascending : ListSortDirection.Descending };
            // Unlike Syncfusion's arguments for this event, these carry no Cancel flag and no
            // removed descriptions, so a handler can see the new sort but cannot stop it.
            SortColumnsChanging?.Invoke(this, new DataGridSortColumnsChangingEventArgs(new List<SortColumnDescription> { added }));
            SortColumnDescriptions.Clear();
            SortColumnDescriptions.Add(added);
        }

        /// <summary>
        /// Host: a swipe on a row when AllowSwiping; SwipeStarted may cancel it.
        /// </summary>
        public void SwipeRow(int rowIndex, SwipeDirection direction, double offset)
        {
            if (!AllowSwiping)
            {
                return;
            }
            var started = new SwipeStartedEventArgs(rowIndex, direction, offset);
            SwipeStarted?.Invoke(this, started);
            if (started.Cancel)
            {
                return;
            }
            Swiping?.Invoke(this, new SwipingEventArgs(rowIndex, direction, offset));
            SwipeEnded?.Invoke(this, new SwipeEndedEventArgs(rowIndex, direction, offset));
        }

        internal void ClearSelection()
        {
            SelectedItems.Clear();
            SelectedItem = null;
        }

        /// <summary>
        /// Orders two records (or two groups) by one column: through its SortComparer when one is
        /// registered, else by the property value.
        /// </summary>
        internal int Compare(object x, object y, string columnName, ListSortDirection direction)
        {
            var comparer = SortComparers.LastOrDefault(c => c.PropertyName == columnName)?.Comparer;
            if (comparer is ISortDirection sortDirection)
            {
                sortDirection.SortDirection = direction;
                return comparer.Compare(x, y);
            }
            int result;
            if (comparer != null)
            {
                result = comparer.Compare(x, y);
            }
            else
            {
                var a = x is Group xGroup ? xGroup.Key : GetPropertyValue(x, columnName);
                var b = y is Group yGroup ? yGroup.Key : GetPropertyValue(y, columnName);
                result = a == null ? (b == null ? 0 : -1)
                    : b == null ? 1
                    : a is IComparable comparable ? comparable.CompareTo(b)
                    : string.CompareOrdinal(a.ToString(), b.ToString());
            }
            return direction == ListSortDirection.Descending ? -result : result;
        }

        /// <summary>Also the host's: a row's value for a column or a display path.</summary>
        public static object GetPropertyValue(object item, string name)
        {
            // Walks from the most derived type, so a property hidden by a subclass is not ambiguous.
            for (var type = item?.GetType(); type != null; type = type.BaseType)
            {
                // The name is looked up as one property, so a dotted path through a nested object
                // gives null here, whereas Syncfusion's grid follows such complex property paths.
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(item);
                }
            }
            return null;
        }

        /// <summary>
        /// After a refresh, records that lost their row leave the selection.
        /// </summary>
        internal void OnViewRefreshed(List<object> records)
        {
            foreach (var item in SelectedItems.Where(i => !records.Contains(i)).ToList())
            {
                SelectedItems.Remove(item);
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Loaded once the page that holds the grid has been built, like a grid shown on screen.
            if (!_loaded && Parent != null)
            {
                _loaded = true;
                Device.BeginInvokeOnMainThread(() => GridLoaded?.Invoke(this, new GridLoadedEventArgs()));
            }
        }

        private void OnItemsSourceChanged()
        {
            View?.Detach();
            ClearSelection();
            View = ItemsSource is IEnumerable source ? new GridCollectionView(this, source) : null;
            var first = (ItemsSource as IEnumerable)?.Cast<object>().FirstOrDefault();
            if (AutoGenerateColumns && Columns.Count == 0 && first != null)
            {
                foreach (var property in first.GetType().GetProperties())
                {
                    Columns.Add(new GridTextColumn { MappingName = property.Name });
                }
            }
            if (View != null)
            {
                GridViewCreated?.Invoke(this, new GridViewCreatedEventArgs());
            }
        }

        private void OnSelectedItemChanged(object item)
        {
            if (_syncingSelection)
            {
                return;
            }
            _syncingSelection = true;
            if (item == null || SelectionMode != SelectionMode.Multiple)
            {
                SelectedItems.Clear();
            }
            if (item != null && !SelectedItems.Contains(item))
            {
                SelectedItems.Add(item);
            }
            _syncingSelection = false;
        }

        private void OnSelectedItemsChanged()
        {
            if (_syncingSelection)
            {
                return;
            }
            _syncingSelection = true;
            if (!SelectedItems.Contains(SelectedItem))
            {
                SelectedItem = SelectedItems.LastOrDefault();
            }
            _syncingSelection = false;
        }
    }

    /// <summary>
    /// The grid's view of its source: Records are the source items that pass Filter, sorted by the
    /// grid's SortColumnDescriptions and grouped by its GroupColumnDescriptions. It follows the
    /// source's collection changes (computed again when next read), unless deferred by BeginInit.
    /// </summary>
    public class GridCollectionView
    {
        private readonly SfDataGrid _grid;
        private readonly IEnumerable _source;
        private int _deferLevel;
        private bool _dirty = true;
        private List<object> _records = new List<object>();
        private List<object> _displayElements = new List<object>();

        internal GridCollectionView(SfDataGrid grid, IEnumerable source)
        {
            _grid = grid;
            _source = source;
            if (source is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += OnSourceChanged;
            }
        }

        public Predicate<object> Filter { get; set; }

        /// <summary>
        /// The records in display order, without group captions.
        /// </summary>
        public List<object> Records => Update()._records;

        /// <summary>
        /// The rows after the header: each group's caption (a Group) followed by its records.
        /// </summary>
        public List<object> DisplayElements => Update()._displayElements;

        public void RefreshFilter()
        {
            Refresh();
        }

        public void BeginInit(bool isProgrammatic = true)
        {
            _deferLevel++;
        }

        public void EndInit()
        {
            if (_deferLevel > 0)
            {
                _deferLevel--;
            }
        }

        internal void Detach()
        {
            if (_source is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= OnSourceChanged;
            }
        }

        internal void Refresh()
        {
            _dirty = true;
        }

        private GridCollectionView Update()
        {
            if (!_dirty || _deferLevel > 0)
            {
                return this;
            }
            _dirty = false;
            var filter = Filter;
            IEnumerable<object> items = _source.Cast<object>().Where(i => filter == null || filter(i)).ToList();
            if (_grid.LiveDataUpdateMode == LiveDataUpdateMode.AllowDataShaping)
            {
                foreach (var item in _source.OfType<System.ComponentModel.INotifyPropertyChanged>())
                {
                    item.PropertyChanged -= OnItemChanged;
                    item.PropertyChanged += OnItemChanged;
                }
            }
            var sorts = _grid.SortColumnDescriptions.ToList();
            if (sorts.Count > 0)
            {
                items = items.OrderBy(i => i, Comparer<object>.Create((x, y) =>
                {
                    foreach (var sort in sorts)
                    {
                        var result = _grid.Compare(x, y, sort.ColumnName, sort.SortDirection);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                    return 0;
                }));
            }
            var display = new List<object>();
            AddGrouped(items, 0, display);
            _displayElements = display;
            _records = display.Where(e => !(e is Group)).ToList();
            _grid.OnViewRefreshed(_records);
            return this;
        }

        private void AddGrouped(IEnumerable<object> items, int level, List<object> display)
        {
            if (level >= _grid.GroupColumnDescriptions.Count)
            {
                display.AddRange(items);
                return;
            }
            var name = _grid.GroupColumnDescriptions[level].ColumnName;
            var direction = _grid.SortColumnDescriptions.FirstOrDefault(d => d.ColumnName == name)?.SortDirection ?? ListSortDirection.Ascending;
            var groups = items.GroupBy(i => SfDataGrid.GetPropertyValue(i, name))
                .Select(g => new Group(g.Key, g.ToList()))
                .OrderBy(g => g, Comparer<object>.Create((x, y) => _grid.Compare(x, y, name, direction)));
            foreach (var group in groups)
            {
                display.Add(group);
                AddGrouped(group.Records, level + 1, display);
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _dirty = true;
        }

        private void OnItemChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _dirty = true;
        }
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum GridLinesVisibility
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public class GridColumn
    {
        public string MappingName { get; set; }

        public string HeaderText { get; set; }

        public bool IsHidden { get; set; }

        public DataTemplate HeaderTemplate { get; set; }

        /// <summary>
        /// The binding that gives the cell's shown value; null shows the MappingName property.
        /// </summary>
        public BindingBase DisplayBinding { get; set; }
    }

    public class GridTextColumn : GridColumn
    {
    }

    public class GridTemplateColumn : GridColumn
    {
        public DataTemplate CellTemplate { get; set; }
    }

    public class SortColumnDescription
    {
        public string ColumnName { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }

    public class GroupColumnDescription
    {
        public string ColumnName { get; set; }
    }

    /// <summary>
    /// The grid's colours; a subclass overrides the getters.
    /// </summary>
    public class DataGridStyle
    {
        public virtual FontAttributes GetCaptionSummaryFontAttribute() => FontAttributes.None;
        public virtual Color GetCaptionSummaryRowForegroundColor() => Color.Black;
        public virtual Color GetCaptionSummaryRowBackgroundColor() => Color.LightGray;
        public virtual GridLinesVisibility GetGridLinesVisibility() => GridLinesVisibility.Both;
        public virtual Color GetBorderColor() => Color.LightGray;
        public virtual Color GetHeaderBackgroundColor() => Color.White;
        public virtual Color GetHeaderForegroundColor() => Color.Black;
        public virtual ImageSource GetHeaderSortIndicatorDown() => null;
        public virtual ImageSource GetHeaderSortIndicatorUp() => null;
        public virtual Color GetRecordBackgroundColor() => Color.White;
        public virtual Color GetRecordForegroundColor() => Color.Black;
        public virtual Color GetSelectionBackgroundColor() => Color.LightBlue;
        public virtual Color GetSelectionForegroundColor() => Color.Black;
    }

    public class GridSelectionController
    {
        private readonly SfDataGrid _grid;

        internal GridSelectionController(SfDataGrid grid)
        {
            _grid = grid;
        }

        public List<RowInfo> SelectedRows => _grid.SelectedItems.Select(i => new RowInfo(i)).ToList();

        public void ClearSelection()
        {
            _grid.ClearSelection();
        }
    }

    public class RowInfo
    {
        public RowInfo(object rowData)
        {
            RowData = rowData;
        }

        public object RowData { get; }
    }

    public class GridLoadedEventArgs : EventArgs
    {
    }

    public class GridViewCreatedEventArgs : EventArgs
    {
    }

    public class GridTappedEventArgs : EventArgs
    {
        public GridTappedEventArgs(object rowData)
        {
            RowData = rowData;
        }

        public object RowData { get; }
    }

    public class GridLongPressedEventArgs : GridTappedEventArgs
    {
        public GridLongPressedEventArgs(object rowData) : base(rowData)
        {
        }
    }

    public class GridSelectionChangedEventArgs : EventArgs
    {
        public GridSelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    public class DataGridSortColumnsChangingEventArgs : EventArgs
    {
        public DataGridSortColumnsChangingEventArgs(IList<SortColumnDescription> addedItems)
        {
            AddedItems = addedItems;
        }

        public IList<SortColumnDescription> AddedItems { get; }
    }

    public abstract class GridSwipeEventArgs : EventArgs
    {
        protected GridSwipeEventArgs(int rowIndex, SwipeDirection swipeDirection, double swipeOffset)
        {
            RowIndex = rowIndex;
            SwipeDirection = swipeDirection;
            SwipeOffset = swipeOffset;
        }

        public int RowIndex { get; }

        public SwipeDirection SwipeDirection { get; }

        public double SwipeOffset { get; }
    }

    public class SwipeStartedEventArgs : GridSwipeEventArgs
    {
        public SwipeStartedEventArgs(int rowIndex, SwipeDirection swipeDirection, double swipeOffset) : base(rowIndex, swipeDirection, swipeOffset)
        {
        }

        public bool Cancel { get; set; }
    }

    public class SwipingEventArgs : GridSwipeEventArgs
    {
        public SwipingEventArgs(int rowIndex, SwipeDirection swipeDirection, double swipeOffset) : base(rowIndex, swipeDirection, swipeOffset)
        {
        }
    }

    public class SwipeEndedEventArgs : GridSwipeEventArgs
    {
        public SwipeEndedEventArgs(int rowIndex, SwipeDirection swipeDirection, double swipeOffset) : base(rowIndex, swipeDirection, swipeOffset)
        {
        }
    }
}
