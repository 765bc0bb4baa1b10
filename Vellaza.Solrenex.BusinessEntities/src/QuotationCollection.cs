/*
 * Typed BusinessCollectionBase of Quotation; the list constructor passes the given IList straight
 * to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class QuotationCollection : BusinessCollectionBase<Quotation>
    {
        public QuotationCollection() { }

        public QuotationCollection(IList<Quotation> initialList)
            : base(initialList) { }
    }
}
