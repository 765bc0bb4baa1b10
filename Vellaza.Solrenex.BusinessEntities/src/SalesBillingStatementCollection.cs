/*
 * Typed BusinessCollectionBase of SalesBillingStatement; both constructors defer to the base, the
 * second passing the given IList straight on.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesBillingStatementCollection : BusinessCollectionBase<SalesBillingStatement>
    {
        public SalesBillingStatementCollection() { }

        public SalesBillingStatementCollection(IList<SalesBillingStatement> initialList)
            : base(initialList) { }
    }
}
