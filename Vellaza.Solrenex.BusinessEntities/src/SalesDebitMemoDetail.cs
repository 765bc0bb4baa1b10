/*
 * Holds one sales debit memo line against a service invoice line. It carries quantity, unit id, an
 * amount and two decimal figures named billed at and should be.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesDebitMemoDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSalesDebitMemoId { get; set; }
        public int mServiceInvoiceId { get; set; }
        public int mServiceInvoiceDetailId { get; set; }
        public decimal mQuantity { get; set; }
        public int mUnitId { get; set; }
        public decimal mBilledAt { get; set; }
        public decimal mShouldBe { get; set; }
        public decimal mAmount { get; set; }
    }

}
