/*
 * Generic base for the typed business collections: it limits elements to ValidationBase types and
 * adds an in-place Sort over the underlying item list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    public class BusinessCollectionBase<T> : ValidationCollectionBase<T> where T : ValidationBase
    {
        #region CTORS

        public BusinessCollectionBase()
        {
        }

        public BusinessCollectionBase(IList<T> initialList) : base(initialList)
        {
        }
        #endregion

        public void Sort(IComparer<T> comparer)
        {
            // A null comparer is rejected before the backing store is looked at.
            if (comparer == null)
            {
                throw new ArgumentNullException(@"comparer", "Comparer is null.");
            }
            // Sorting only happens when Items really is a List<T>; with any other backing list the
            // call returns and the order stays as it was.
            var list = Items as List<T>;

            if (list == null)
                return;

            // List<T>.Sort is not stable, so items the comparer rates equal may change places.
            list.Sort(comparer);
        }

    }
}
