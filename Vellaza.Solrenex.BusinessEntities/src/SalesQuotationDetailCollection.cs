/*
 * Typed BusinessCollectionBase of SalesQuotationDetail; the list constructor passes the given
 * IList straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesQuotationDetailCollection : BusinessCollectionBase<SalesQuotationDetail>
    {
        public SalesQuotationDetailCollection() { }

        public SalesQuotationDetailCollection(IList<SalesQuotationDetail> initialList)
            : base(initialList) { }
    }
}
