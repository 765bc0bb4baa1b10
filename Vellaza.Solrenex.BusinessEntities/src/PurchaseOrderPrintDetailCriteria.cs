/*
 * Adds nothing to PurchaseOrderPrintDetail; the constructor only chains to the base one.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseOrderPrintDetailCriteria : PurchaseOrderPrintDetail
    {
        public PurchaseOrderPrintDetailCriteria() : base() { }
    }
}
