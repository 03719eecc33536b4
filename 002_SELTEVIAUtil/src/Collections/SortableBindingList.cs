/*
 * Keeps the sort property and direction in fields so that ApplySort can repeat the last sort after
 * items change. ApplySortCore stores both values and then sorts the underlying List<T> in place.
 * Its comparison reads each item's value through the PropertyDescriptor. Afterwards it raises a
 * Reset ListChanged event so that bound views redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SELTEVIA.Util.Collections
{
    /// <summary>
    /// A parameterized implementation of BindingList that supports sorting and provides an ApplySort method.
    /// 
    /// If the parameterized type does not inherit from IComparable a default comparison will be performed that utilizes the result from calling ToString on the value.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool m_isSorted = false;
        private ListSortDirection m_sortDirection = ListSortDirection.Ascending;
        private PropertyDescriptor m_sortProperty = null;

        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return m_isSorted;
            }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return m_sortDirection;
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return m_sortProperty;
            }
        }

        /// <summary>
        /// Clears the sort state only. Items keep their current order, and no ListChanged event is
        /// raised.
        /// </summary>
        protected override void RemoveSortCore()
        {
            m_isSorted = false;
            m_sortDirection = ListSortDirection.Ascending;
            m_sortProperty = null;
        }
               
        /// <summary>
        /// Repeats the stored property and direction. Before any sort the property is null, so
        /// nothing is sorted.
        /// </summary>
        public void ApplySort()
        {
            ApplySortCore(m_sortProperty, m_sortDirection);
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            m_sortProperty = prop;
            m_sortDirection = direction;

            // With a null property the direction is still stored, but the list stays unsorted and
            // IsSortedCore keeps its old value.
            if (m_sortProperty == null)
            {
                return;
            }

            // The sort only runs when the wrapped list is a List<T>. With any other IList<T> the
            // method returns without sorting or raising an event.
            List<T> list = Items as List<T>;
            if (object.ReferenceEquals(list, null))
            {
                return;
            }

            list.Sort(
                delegate(T lhs, T rhs)
                {
                    object lhsValue = object.ReferenceEquals(lhs, null) ? null : m_sortProperty.GetValue(lhs);
                    object rhsValue = object.ReferenceEquals(rhs, null) ? null : m_sortProperty.GetValue(rhs);
                    int result = 0;

                    // Null items and null property values sort first in ascending order. For
                    // example, comparing null with 5 gives -1 and comparing 5 with null gives 1.
                    if (object.ReferenceEquals(lhsValue, null) && object.ReferenceEquals(rhsValue, null))
                    {
                        result = 0;
                    }
                    else if (object.ReferenceEquals(lhsValue, null))
                    {
                        result = -1;
                    }
                    else if (object.ReferenceEquals(rhsValue, null))
                    {
                        result = 1;
                    }
                    else if (lhsValue is IComparable)
                    {
                        result = ((IComparable)lhsValue).CompareTo(rhsValue);
                    }
                    else if (!lhsValue.Equals(rhsValue))
                    {
                        // Values that are neither IComparable nor Equal are ordered by their
                        // ToString texts. Equal ones keep a result of 0.
                        result = lhsValue.ToString().CompareTo(rhsValue.ToString());
                    }

                    if (m_sortDirection == ListSortDirection.Descending)
                    {
                        // Negating the result reverses every case, so nulls move to the end in
                        // descending order.
                        result = -result;
                    }

                    return result;
                }
            );

            m_isSorted = true;
            // A Reset with index -1 tells bound views that the whole list changed, since many
            // positions may have moved.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
