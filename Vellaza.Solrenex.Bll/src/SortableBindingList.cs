/*
 * Adds sorting to BindingList so that a bound grid can drive it. The Core overrides report support
 * and the current sort state. ApplySortCore reorders the underlying Items in place and then raises
 * one Reset. RemoveSortCore only clears the recorded state, so the items stay in their sorted
 * order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Vellaza.Solrenex.Bll
{
    // A BindingList that a grid can sort by clicking a column header.
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        public SortableBindingList() { }

        public SortableBindingList(IEnumerable<T> items) : base(items.ToList()) { }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => isSorted;
        protected override ListSortDirection SortDirectionCore => sortDirection;
        protected override PropertyDescriptor SortPropertyCore => sortProperty;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // Keys come from the PropertyDescriptor and go through the default comparer, so that
            // property's values must be comparable with each other. OrderBy is stable, so rows
            // with equal keys keep their current relative order.
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(x => prop.GetValue(x)).ToList()
                : Items.OrderByDescending(x => prop.GetValue(x)).ToList();
            // Changing Items directly raises no per-row events; the single Reset below tells the
            // grid to redraw everything.
            Items.Clear();
            foreach (var item in sorted) Items.Add(item);
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }
    }
}
