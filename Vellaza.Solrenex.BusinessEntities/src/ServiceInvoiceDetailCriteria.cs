/*
 * Adds nothing to ServiceInvoiceDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class ServiceInvoiceDetailCriteria : ServiceInvoiceDetail
    {
        public ServiceInvoiceDetailCriteria() : base() { }
    }
}
