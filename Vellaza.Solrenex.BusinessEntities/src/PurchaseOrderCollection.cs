/*
 * Typed BusinessCollectionBase of PurchaseOrder; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseOrderCollection : BusinessCollectionBase<PurchaseOrder>
    {
        public PurchaseOrderCollection() { }

        public PurchaseOrderCollection(IList<PurchaseOrder> initialList)
            : base(initialList) { }
    }
}
