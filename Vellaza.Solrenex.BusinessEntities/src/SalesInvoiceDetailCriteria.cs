/*
 * Adds nothing to SalesInvoiceDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesInvoiceDetailCriteria : SalesInvoiceDetail
    {
        public SalesInvoiceDetailCriteria() : base() { }
    }
}
