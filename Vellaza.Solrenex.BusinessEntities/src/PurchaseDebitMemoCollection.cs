/*
 * Typed BusinessCollectionBase of PurchaseDebitMemo; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseDebitMemoCollection : BusinessCollectionBase<PurchaseDebitMemo>
    {
        public PurchaseDebitMemoCollection() { }

        public PurchaseDebitMemoCollection(IList<PurchaseDebitMemo> initialList)
            : base(initialList) { }
    }
}
