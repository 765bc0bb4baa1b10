/*
 * Typed BusinessCollectionBase of ServiceInvoice; the list constructor passes the given IList
 * straight to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ServiceInvoiceCollection : BusinessCollectionBase<ServiceInvoice>
    {
        public ServiceInvoiceCollection() { }

        public ServiceInvoiceCollection(IList<ServiceInvoice> initialList)
            : base(initialList) { }
    }
}
