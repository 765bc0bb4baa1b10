/*
 * One credit memo line, linked by mCreditMemoId and mPurchaseOrderDetailId, with product,
 * quantity, price, amount, unit, currency and remarks.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class PurchaseCreditMemoDetail : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public int mCreditMemoId { get; set; }
		public int mPurchaseOrderDetailId { get; set; }
		public int mProductId { get; set; }

		/// <summary>
		/// NotEqualTo with mValue "0" is applied to the string mProductName, and mProductId carries
		/// no attribute.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Product")]
		[Vellaza.Solrenex.Validation.NotEqualTo(Message = "Please select product/item", mValue = "0")]
		public string mProductName { get; set; }

		/// <summary>
		/// Quantity, price and amount only have Display labels, so zero values raise no validation.
		/// mAmount is stored, not computed from the other two.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Quantity")]
        public decimal mQuantity { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "Price")]
		public decimal mUnitPrice { get; set; }
        
		[System.ComponentModel.DataAnnotations.Display(Name = "Amount")]
		public decimal mAmount { get; set; }
		public string mUnitName { get; set; }
		public string mCurrency { get; set; }
		public string mRemarks { get; set; }

		#endregion Properties

	}
}
