/*
 * Typed BusinessCollectionBase of PurchaseCharges; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseChargesCollection : BusinessCollectionBase<PurchaseCharges>
    {
        public PurchaseChargesCollection() { }

        public PurchaseChargesCollection(IList<PurchaseCharges> initialList)
            : base(initialList) { }
    }
}
