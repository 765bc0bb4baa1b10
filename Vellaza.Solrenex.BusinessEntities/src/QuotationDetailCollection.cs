/*
 * Typed BusinessCollectionBase of QuotationDetail; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class QuotationDetailCollection : BusinessCollectionBase<QuotationDetail>
    {
        public QuotationDetailCollection() { }

        public QuotationDetailCollection(IList<QuotationDetail> initialList)
            : base(initialList) { }
    }
}
