/*
 * Typed BusinessCollectionBase of ServiceInvoiceDetail; the list constructor passes the given
 * IList straight on to the base constructor.
 */
using System.Collections.Generic;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ServiceInvoiceDetailCollection : BusinessCollectionBase<ServiceInvoiceDetail>
    {
        public ServiceInvoiceDetailCollection() { }

        public ServiceInvoiceDetailCollection(IList<ServiceInvoiceDetail> initialList)
            : base(initialList) { }
    }
}
