/*
 * Typed BusinessCollectionBase of ProductGrouping; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductGroupingCollection : BusinessCollectionBase<ProductGrouping>
    {
        public ProductGroupingCollection() { }

        public ProductGroupingCollection(IList<ProductGrouping> initialList)
            : base(initialList) { }
    }
}
