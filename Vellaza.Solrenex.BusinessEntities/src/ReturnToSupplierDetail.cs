/*
 * Holds one returned product line, linked to its return document and to a debit memo line. It
 * carries remarks, a post flag, quantity, price and amount, plus product code, purchase order and
 * receiving numbers for display.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToSupplierDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mReturnToSupplierId { get; set; }
        public int mDebitMemoDetailId { get; set; }
        public string mRemarks { get; set; }
        public bool mPost { get; set; }

        public int mProductId { get; set; }
        /// <summary>
        /// Display names supply the labels used in validation messages. The product name carries a
        /// NotEqualTo rule against "0" that prompts to select a product.
        /// </summary>
        [Display(Name = "Product")]
        [NotEqualTo(Message = "Please select product/item", mValue = "0")]
        public string mProductName { get; set; }
        [Display(Name = "Quantity")]
        public decimal mQuantity { get; set; }
        [Display(Name = "Price")]
        public decimal mUnitPrice { get; set; }
        [Display(Name = "Amount")]
        public decimal mAmount { get; set; }
        public string mUnitName { get; set; }
        public string mCurrency { get; set; }
        public string mProductCode { get; set; }
        public string mPurchaseOrderNo { get; set; }
        public string mReceivingNumber { get; set; }
    }

}
