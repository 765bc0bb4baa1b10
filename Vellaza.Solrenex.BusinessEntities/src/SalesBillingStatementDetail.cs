/*
 * Holds one billed line drawn from a delivery receipt line. It carries product, quantity, price,
 * discount, net of discount, VAT, net amount with VAT and a sales charge. Names, code, amounts and
 * currency are kept for display.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesBillingStatementDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSalesbillingStatementId { get; set; }
        public int mDeliveryreceiptsDetailId { get; set; }
        public int mProductId { get; set; }
        /// <summary>
        /// All money figures are stored as set. No property here computes net of discount or VAT
        /// from price and quantity, so the code that fills a line must keep them in step.
        /// </summary>
        public decimal mQuantity { get; set; }
        public decimal mPrice { get; set; }
        public decimal mDiscountAmount { get; set; }
        public decimal mNetOfDiscount { get; set; }
        public decimal mVat { get; set; }
        public decimal mNetAmountVat { get; set; }
        public decimal mSalesChargeAmount { get; set; }
        public int mSalesChargeId { get; set; }

        //Extended Filed
        public string mProductName { get; set; }
        public string mProductCode { get; set; }
        public decimal mAmount { get; set; }
        public decimal mTotalAmount { get; set; }
        public string mUnitName { get; set; }
        public int mCurrencyId { get; set; }
        public string mCurrency { get; set; }
        public string mSalesChargeName { get; set; }

    }
}
