/*
 * Holds one line of a delivery receipt as plain get/set properties over BusinessBase, with no
 * logic of its own. mDeliveryreceiptsId and mCustomerPODetailId hold the ids that tie the line to
 * other records.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	#region DeliveryReceiptsDetail

	public class DeliveryReceiptsDetail : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public int mDeliveryreceiptsId { get; set; }
		public int mCustomerPODetailId { get; set; }

		/// <summary>
		/// mProductId and mQuantity both carry the project's NotEqualTo attribute, given mValue "0"
		/// and a prompt message. Their Display names "Product" and "Quantity" replace the property
		/// names wherever DataAnnotations labels are read.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Display(Name = "Product")]
		[Vellaza.Solrenex.Validation.NotEqualTo(Message = "Please select product/item", mValue = "0")]
		public int mProductId { get; set; }

		public string mProductName { get; set; }

		[System.ComponentModel.DataAnnotations.Display(Name = "Quantity")]
		[Vellaza.Solrenex.Validation.NotEqualTo(Message = "Please enter quantity of request", mValue = "0")]
		public decimal mQuantity { get; set; }

		public string mUnitName { get; set; }
		public string mRemarks { get; set; }
		public decimal mUnitPrice { get; set; }
		public string mCurrency { get; set; }
		public int mCurrencyId { get; set; }
		public decimal mAmount { get; set; }
		public decimal mVatOnPrices { get; set; }


		#endregion Properties

	}

	#endregion DeliveryReceiptsDetail
}
