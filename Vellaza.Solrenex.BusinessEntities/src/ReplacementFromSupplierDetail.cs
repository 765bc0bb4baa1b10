/*
 * Holds one replacement line tied to its replacement document and to a return-to-supplier line. It
 * carries a reason, a delivered flag, and product, quantity, unit cost and amount, with unit and
 * currency for display.
 */
using Vellaza.Solrenex.Validation;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReplacementFromSupplierDetail : BusinessBase
    {
        public override int mId { get; set; }
        public int mReplacementFromSupplierId { get; set; }
        public int mReturnToSupplierDetailId { get; set; }
        public string mReason { get; set; }
        public bool mIsDelivered { get; set; }

        public int mProductId { get; set; }
        /// <summary>
        /// The product name carries a NotEqualTo rule set to "0" that prompts to pick a product.
        /// The Display names give validation messages their field labels.
        /// </summary>
        [Display(Name = "Product")]
        [NotEqualTo(Message = "Please select product/item", mValue = "0")]
        public string mProductName { get; set; }
        [Display(Name = "Quantity")]
        public decimal mQuantity { get; set; }
        /// <summary>
        /// The label here is "UnitCost" exactly as written, so that text appears in messages for
        /// this field.
        /// </summary>
        [Display(Name = "UnitCost")]
        public decimal mUnitCost { get; set; }
        [Display(Name = "Amount")]
        public decimal mAmount { get; set; }
        public string mUnitName { get; set; }
        public string mCurrency { get; set; }
    }

}
