/*
 * Typed BusinessCollectionBase of SupplierCategoryDetail; both constructors defer to the base, the
 * second passing the given IList straight on.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierCategoryDetailCollection : BusinessCollectionBase<SupplierCategoryDetail>
    {
        public SupplierCategoryDetailCollection() { }

        public SupplierCategoryDetailCollection(IList<SupplierCategoryDetail> initialList)
            : base(initialList) { }
    }
}
