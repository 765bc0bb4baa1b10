/*
 * Typed BusinessCollectionBase of SalesInvoiceDetail; the list constructor passes the given IList
 * straight on to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesInvoiceDetailCollection : BusinessCollectionBase<SalesInvoiceDetail>
    {
        public SalesInvoiceDetailCollection() { }

        public SalesInvoiceDetailCollection(IList<SalesInvoiceDetail> initialList)
            : base(initialList) { }
    }
}
