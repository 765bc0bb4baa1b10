/*
 * Adds nothing to PurchaseDebitMemo; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseDebitMemoCriteria : PurchaseDebitMemo
    {
        public PurchaseDebitMemoCriteria() : base() { }
    }
}
