/*
 * Holds one line of a customer purchase order, tied to its header by mCustomerPOId and to a
 * product by mProductId.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class CustomerPODetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mCustomerPOId { get; set; }
        public int mProductId { get; set; }
        public string mCode { get; set; }
        public string mProductName { get; set; }
        /// <summary>
        /// Quantity, prices and amounts are plain decimals stored as given; nothing here derives
        /// one from another.
        /// </summary>
        public decimal mQuantity { get; set; }
        public string mUnitName { get; set; }
        public decimal mUnitPrice { get; set; }
        public string mCurrency { get; set; }
        public decimal mAmount { get; set; }
        public decimal mVatOnPrices { get; set; }
        public decimal mNetAmount { get; set; }
    }
}
