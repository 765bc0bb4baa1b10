/*
 * Typed BusinessCollectionBase of PurchaseRequest; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseRequestCollection : BusinessCollectionBase<PurchaseRequest>
    {
        public PurchaseRequestCollection() { }

        public PurchaseRequestCollection(IList<PurchaseRequest> initialList)
            : base(initialList) { }
    }
}
