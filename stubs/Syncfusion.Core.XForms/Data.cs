// Stand-in for Syncfusion.Data: sort direction, custom sort comparers and the groups the grid
// passes to them.
using System.Collections.Generic;

namespace Syncfusion.Data
{
    public enum ListSortDirection
    {
        Ascending,
        Descending
    }

    /// <summary>
    /// AllowDataShaping sorts, groups and filters a record again when one of its properties changes.
    /// </summary>
    public enum LiveDataUpdateMode
    {
        Default,
        AllowDataShaping
    }

    /// <summary>
    /// A comparer with this interface is told the column's direction and orders by it itself.
    /// </summary>
    public interface ISortDirection
    {
        ListSortDirection SortDirection { get; set; }
    }

    public class SortComparer
    {
        public string PropertyName { get; set; }

        public IComparer<object> Comparer { get; set; }
    }

    /// <summary>
    /// One group of records sharing a key; it is the caption row above them.
    /// </summary>
    public class Group
    {
        public Group(object key, IList<object> records)
        {
            Key = key;
            Records = records;
        }

        public object Key { get; }

        public IList<object> Records { get; }
    }
}
