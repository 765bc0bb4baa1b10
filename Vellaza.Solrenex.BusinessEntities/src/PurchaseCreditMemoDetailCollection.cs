/*
 * Typed BusinessCollectionBase of PurchaseCreditMemoDetail; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseCreditMemoDetailCollection : BusinessCollectionBase<PurchaseCreditMemoDetail>
    {
        public PurchaseCreditMemoDetailCollection() { }

        public PurchaseCreditMemoDetailCollection(IList<PurchaseCreditMemoDetail> initialList)
            : base(initialList) { }
    }
}
