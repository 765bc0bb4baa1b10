/*
 * Adds nothing to PurchaseDebitMemoDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseDebitMemoDetailCriteria : PurchaseDebitMemoDetail
    {
        public PurchaseDebitMemoDetailCriteria() : base() { }
    }
}
