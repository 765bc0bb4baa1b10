/*
 * Typed BusinessCollectionBase of SalesQuotation; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesQuotationCollection : BusinessCollectionBase<SalesQuotation>
    {
        public SalesQuotationCollection() { }

        public SalesQuotationCollection(IList<SalesQuotation> initialList)
            : base(initialList) { }
    }
}
