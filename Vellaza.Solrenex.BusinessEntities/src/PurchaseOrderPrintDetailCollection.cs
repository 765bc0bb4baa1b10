/*
 * Typed BusinessCollectionBase of PurchaseOrderPrintDetail; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseOrderPrintDetailCollection : BusinessCollectionBase<PurchaseOrderPrintDetail>
    {
        public PurchaseOrderPrintDetailCollection() { }

        public PurchaseOrderPrintDetailCollection(IList<PurchaseOrderPrintDetail> initialList)
            : base(initialList) { }
    }
}
