/*
 * Typed BusinessCollectionBase of SalesInvoice; the list constructor passes the given IList
 * straight to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
using System.Collections.Generic;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesInvoiceCollection : BusinessCollectionBase<SalesInvoice>
    {
        public SalesInvoiceCollection() { }

        public SalesInvoiceCollection(IList<SalesInvoice> initialList)
            : base(initialList) { }
    }
}
