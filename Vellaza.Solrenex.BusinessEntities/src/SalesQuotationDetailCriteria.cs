/*
 * Adds nothing to SalesQuotationDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesQuotationDetailCriteria : SalesQuotationDetail
    {
        public SalesQuotationDetailCriteria()
            : base()
        {

        }
    }
}
