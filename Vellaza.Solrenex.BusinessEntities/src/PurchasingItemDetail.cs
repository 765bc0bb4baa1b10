/*
 * Carries one product line within a purchasing transaction. It joins the transaction, supplier and
 * product by id and name, and holds a quantity, a purchase order quantity and a confirm flag. The
 * two canvass detail ids link the line to those records and stay 0 until set.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchasingItemDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mTransactionId { get; set; }
        public int mSupplierId { get; set; }
        public string mSupplierName { get; set; }
        public string mTransactionNumber { get; set; }
        public string mName { get; set; }
        public int mProductId { get; set; }
        public string mProductName { get; set; }
        public string mProductCode { get; set; }
        public string mUnitName { get; set; }
        public decimal mQuantity { get; set; }
        public decimal mPoQuantity { get; set; }
        public bool mConfirm { get; set; }
        public int mCanvassDetailSupplierId { get; set; }
        public int mCanvassDetailCurrencyId { get; set; }
    }
}
