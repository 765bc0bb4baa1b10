/*
 * Holds one credited line tied to its credit memo and to a sales invoice line. It carries product,
 * quantity, price and amount, with unit, currency and code for display. Display names and a
 * product selection rule against "0" feed validation.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesCreditMemoDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mCreditMemoId { get; set; }
        public int mSalesInvoiceDetailId { get; set; }
        public int mProductId { get; set; }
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
        public string mCode { get; set; }
    }

}
