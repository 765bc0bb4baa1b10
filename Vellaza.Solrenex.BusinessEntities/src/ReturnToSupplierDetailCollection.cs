/*
 * Typed BusinessCollectionBase of ReturnToSupplierDetail; both constructors defer to the base, the
 * second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToSupplierDetailCollection : BusinessCollectionBase<ReturnToSupplierDetail>
    {
        public ReturnToSupplierDetailCollection() { }

        public ReturnToSupplierDetailCollection(IList<ReturnToSupplierDetail> initialList)
            : base(initialList) { }
    }
}
