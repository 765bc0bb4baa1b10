/*
 * Typed BusinessCollectionBase of PurchaseOrderDetail; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseOrderDetailCollection : BusinessCollectionBase<PurchaseOrderDetail>
    {
        public PurchaseOrderDetailCollection() { }

        public PurchaseOrderDetailCollection(IList<PurchaseOrderDetail> initialList)
            : base(initialList) { }
    }
}
