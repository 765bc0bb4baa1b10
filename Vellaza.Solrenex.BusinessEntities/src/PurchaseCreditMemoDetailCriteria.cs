/*
 * Adds nothing to PurchaseCreditMemoDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseCreditMemoDetailCriteria : PurchaseCreditMemoDetail
    {
        public PurchaseCreditMemoDetailCriteria() : base() { }
    }
}
