/*
 * Compares two objects of type T by the value of one property, described by a PropertyDescriptor,
 * in ascending or descending order, for sorting bound lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Vellaza.Solrenex.Bll
{
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly IComparer comparer;
        private PropertyDescriptor propertyDescriptor;
        private int reverse;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            propertyDescriptor = property;
            // Builds Comparer<PropertyType>.Default through reflection. Holding it as a
            // non-generic IComparer lets it compare the boxed values that
            // PropertyDescriptor.GetValue returns.
            Type comparerForPropertyType
                = typeof(Comparer<>).MakeGenericType(property.PropertyType);
            comparer =
                (IComparer)comparerForPropertyType.InvokeMember("Default",
                               BindingFlags.GetProperty | BindingFlags.Static |
                               BindingFlags.Public, null, null, null);
            SetListSortDirection(direction);
        }

        #region IComparer<T> Members

        /// <summary>
        /// The sign factor is 1 for Ascending and -1 otherwise; for example, property values 3 and
        /// 5 give -1 ascending and 1 descending.
        /// </summary>
        public int Compare(T x, T y)
        {
            return reverse *
             comparer.Compare(propertyDescriptor.GetValue(x),
                              propertyDescriptor.GetValue(y));
        }

        #endregion

        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {
            propertyDescriptor = descriptor;
        }

        private void SetListSortDirection(ListSortDirection direction)
        {
            reverse = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        /// <summary>
        /// Swaps the property and direction for reuse. The value comparer is not rebuilt, so it
        /// stays Comparer.Default for the constructor's property type.
        /// </summary>
        public void SetPropertyAndDirection(PropertyDescriptor descriptor,
                                            ListSortDirection direction)
        {
            SetPropertyDescriptor(descriptor);
            SetListSortDirection(direction);
        }
    }
}
