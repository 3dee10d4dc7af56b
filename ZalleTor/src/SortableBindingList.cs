/*
 * Adds column-header sorting to BindingList by reordering the wrapped list in place and then
 * raising one Reset so that bound grids redraw.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZalleTor
{
    /// <summary>
    /// 可按列头排序的绑定列表（排序改动的是传入的列表本身）
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;
        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // Keys come from the property descriptor and are compared with the default comparer,
            // so the values must be comparable. OrderBy is stable; for example, Amount 3, 1, 2
            // sorted ascending becomes 1, 2, 3.
            List<T> sorted = direction == ListSortDirection.Ascending ? Items.OrderBy(a => prop.GetValue(a)).ToList() : Items.OrderByDescending(a => prop.GetValue(a)).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                // Writes through Items straight into the wrapped list, so no per-item events are
                // raised.
                Items[i] = sorted[i];
            }
            isSorted = true;
            sortProperty = prop;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only clears the flag; the current order stays as it is.
            isSorted = false;
        }
    }

    public static class SortHelper
    {
        /// <summary>
        /// The same class under SortHelper; it only forwards the constructor.
        /// </summary>
        public class SortableBindingList<T> : ZalleTor.SortableBindingList<T>
        {
            public SortableBindingList(IList<T> list) : base(list)
            {
            }
        }
    }
}
