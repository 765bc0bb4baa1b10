/*
 * Adds nothing to SalesQuotation; its constructor only chains to the base constructor.
 */
using Vellaza.Solrenex.BusinessEntities;
 
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesQuotationCriteria : SalesQuotation
    {
        public SalesQuotationCriteria()
            : base()
        {

        }
    }
}
