/*
 * Typed BusinessCollectionBase of ProductLocation; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductLocationCollection : BusinessCollectionBase<ProductLocation>
    {
        public ProductLocationCollection() { }

        public ProductLocationCollection(IList<ProductLocation> initialList)
            : base(initialList) { }
    }
}
