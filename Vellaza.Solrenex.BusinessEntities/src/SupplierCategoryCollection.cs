/*
 * Typed BusinessCollectionBase of SupplierCategory; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierCategoryCollection : BusinessCollectionBase<SupplierCategory>
    {
        public SupplierCategoryCollection() { }

        public SupplierCategoryCollection(IList<SupplierCategory> initialList)
            : base(initialList) { }
    }
}
