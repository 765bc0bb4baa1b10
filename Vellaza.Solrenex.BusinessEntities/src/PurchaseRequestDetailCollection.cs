/*
 * Typed BusinessCollectionBase of PurchaseRequestDetail; both constructors defer to the base, the
 * second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseRequestDetailCollection : BusinessCollectionBase<PurchaseRequestDetail>
    {
        public PurchaseRequestDetailCollection() { }

        public PurchaseRequestDetailCollection(IList<PurchaseRequestDetail> initialList)
            : base(initialList) { }
    }
}
