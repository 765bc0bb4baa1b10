/*
 * Adds nothing to ServiceInvoice; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ServiceInvoiceCriteria : ServiceInvoice
    {
        public ServiceInvoiceCriteria() : base() { }
    }
}
