/*
 * Adds nothing to SalesCreditMemoDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesCreditMemoDetailCriteria : SalesCreditMemoDetail
    {
        public SalesCreditMemoDetailCriteria() : base() { }
    }
}
