/*
 * Typed BusinessCollectionBase of PurchaseDebitMemoDetail; both constructors defer to the base,
 * the second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseDebitMemoDetailCollection : BusinessCollectionBase<PurchaseDebitMemoDetail>
    {
        public PurchaseDebitMemoDetailCollection() { }

        public PurchaseDebitMemoDetailCollection(IList<PurchaseDebitMemoDetail> initialList)
            : base(initialList) { }
    }
}
