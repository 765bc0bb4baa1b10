/*
 * Records print tracking for one purchase order: its id, a count of prints and a status text.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseOrderPrintDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mPurchaseOrderId { get; set; }
        public int mPrintedCount { get; set; }
        public string mStatus { get; set; }
    }
}
