/*
 * Holds one line of a purchase debit memo. Ids link the line to its memo, to a receiving detail
 * and to a product, and it carries quantity, price and amount. Display names and a product
 * selection rule feed validation. Unit, currency and product code are extra display data carried
 * alongside.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchaseDebitMemoDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mDebitMemoId { get; set; }
        public int mReceivingDetailId { get; set; }
        public int mProductId { get; set; }
        /// <summary>
        /// Display names supply the labels shown in validation messages. The product name carries a
        /// NotEqualTo rule set to "0", with a prompt to select a product.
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

        //Extended Properties
        public string mUnitName { get; set; }
        public string mCurrency { get; set; }
        public string mProductCode { get; set; }

    }
}
