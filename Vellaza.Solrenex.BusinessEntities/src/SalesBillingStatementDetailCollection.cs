/*
 * Typed BusinessCollectionBase of SalesBillingStatementDetail; both constructors defer to the
 * base, the second passing the given IList straight on unchanged.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesBillingStatementDetailCollection : BusinessCollectionBase<SalesBillingStatementDetail>
    {
        public SalesBillingStatementDetailCollection() { }

        public SalesBillingStatementDetailCollection(IList<SalesBillingStatementDetail> initialList)
            : base(initialList) { }
    }
}
