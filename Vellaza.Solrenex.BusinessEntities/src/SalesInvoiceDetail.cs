/*
 * Holds one invoiced line from a delivery receipt line. It carries product, quantity, unit, unit
 * price, VAT figures, an ATC code id and currency. Amount, discount, net with VAT and withholding
 * tax are stored as given.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesInvoiceDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mSalesinvoiceId { get; set; }
        public int mDeliveryreceiptsDetailId { get; set; }
        public int mProductId { get; set; }
        public string mProductCode { get; set; }
        public string mProductName { get; set; }
        public decimal mQuantity { get; set; }
        public string mUnitName { get; set; }
        public decimal mUnitPrice { get; set; }
        /// <summary>
        /// mVatOnPrices is a decimal here, while the invoice header holds a bool of the same name,
        /// so the two carry different kinds of value.
        /// </summary>
        public decimal mVatOnPrices { get; set; }
        public decimal mVat { get; set; }
        public int mAtcCodeId { get; set; }
        public string mCurrency { get; set; }
        public int mCurrencyId { get; set; }

        public decimal mAmount { get; set; }
        public decimal mDiscountAmount { get; set; }
        public decimal mNetAmountVat { get; set; }
        public decimal mWithholdingTax { get; set; }
    }

}
