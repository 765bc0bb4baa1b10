/*
 * Typed BusinessCollectionBase of PurchaseCreditMemo; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseCreditMemoCollection : BusinessCollectionBase<PurchaseCreditMemo>
    {
        public PurchaseCreditMemoCollection() { }

        public PurchaseCreditMemoCollection(IList<PurchaseCreditMemo> initialList)
            : base(initialList) { }
    }
}
