/*
 * Typed BusinessCollectionBase of PurchasingItemDetail; the list constructor passes the given
 * IList straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchasingItemDetailCollection : BusinessCollectionBase<PurchasingItemDetail>
    {
        public PurchasingItemDetailCollection() { }

        public PurchasingItemDetailCollection(IList<PurchasingItemDetail> initialList)
            : base(initialList) { }
    }
}
