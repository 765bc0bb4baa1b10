/*
 * Typed BusinessCollectionBase of SupplierAccreditationDetail; both constructors defer to the
 * base, the second passing the given IList straight on unchanged.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SupplierAccreditationDetailCollection : BusinessCollectionBase<SupplierAccreditationDetail>
    {
        public SupplierAccreditationDetailCollection() { }

        public SupplierAccreditationDetailCollection(IList<SupplierAccreditationDetail> initialList)
            : base(initialList) { }
    }
}
