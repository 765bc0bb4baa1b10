/*
 * Typed BusinessCollectionBase of ProductTracking; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductTrackingCollection : BusinessCollectionBase<ProductTracking>
    {
        public ProductTrackingCollection() { }

        public ProductTrackingCollection(IList<ProductTracking> initialList)
            : base(initialList) { }
    }
}
