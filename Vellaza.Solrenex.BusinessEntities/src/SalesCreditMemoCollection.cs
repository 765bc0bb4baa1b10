/*
 * Typed BusinessCollectionBase of SalesCreditMemo; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesCreditMemoCollection : BusinessCollectionBase<SalesCreditMemo>
    {
        public SalesCreditMemoCollection() { }

        public SalesCreditMemoCollection(IList<SalesCreditMemo> initialList)
            : base(initialList) { }
    }
}
