/*
 * Typed BusinessCollectionBase of ProductType; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductTypeCollection : BusinessCollectionBase<ProductType>
    {
        public ProductTypeCollection() { }

        public ProductTypeCollection(IList<ProductType> initialList)
            : base(initialList) { }
    }
}
