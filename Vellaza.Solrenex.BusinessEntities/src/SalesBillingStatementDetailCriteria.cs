/*
 * Adds nothing to SalesBillingStatementDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesBillingStatementDetailCriteria : SalesBillingStatementDetail
    {
        public SalesBillingStatementDetailCriteria() : base() { }
    }
}
