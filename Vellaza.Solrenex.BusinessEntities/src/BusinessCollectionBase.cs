/*
 * Base class for the entity collections, adding an in-place Sort on top of
 * ValidationCollectionBase. Its constraint admits any ValidationBase type, not only BusinessBase.
 */
using System;
using System.Collections.Generic;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class BusinessCollectionBase<T>
        : ValidationCollectionBase<T>
        where T : Vellaza.Solrenex.Validation.ValidationBase
    {
        public BusinessCollectionBase()
            : base()
        {
        }

        public BusinessCollectionBase(IList<T> initialList)
            : base(initialList)
        {
        }

        /// <summary>
        /// Throws on a null comparer, then sorts only when the backing Items is a List&lt;T&gt;;
        /// otherwise it returns with the order unchanged. List&lt;T&gt;.Sort is unstable, so equal
        /// items may swap.
        /// </summary>
        public void Sort(IComparer<T> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer", "Comparer is null.");
            }

            List<T> items = base.Items as List<T>;

            if (items != null)
            {
                items.Sort(comparer);

                return;
            }
        }
    }
}
