/*
 * Typed BusinessCollectionBase of SalesCreditMemoDetail; both constructors defer to the base, the
 * second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesCreditMemoDetailCollection : BusinessCollectionBase<SalesCreditMemoDetail>
    {
        public SalesCreditMemoDetailCollection() { }

        public SalesCreditMemoDetailCollection(IList<SalesCreditMemoDetail> initialList)
            : base(initialList) { }
    }
}
