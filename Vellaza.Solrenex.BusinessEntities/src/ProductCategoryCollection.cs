/*
 * Typed BusinessCollectionBase of ProductCategory; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ProductCategoryCollection : BusinessCollectionBase<ProductCategory>
    {
        public ProductCategoryCollection() { }

        public ProductCategoryCollection(IList<ProductCategory> initialList)
            : base(initialList) { }
    }
}
