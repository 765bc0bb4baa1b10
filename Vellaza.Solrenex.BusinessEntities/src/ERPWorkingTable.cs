/*
 * Flat record holding request data (posted and needed dates, RSM and JO numbers, requester, item,
 * requested and buffer quantities, department and warehouse codes). It sits beside product, stock,
 * in-transit, issued and pending-issuance figures. No code here links or computes these values.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ERPWorkingTable : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public System.DateTime mDatePosted { get; set; }
		public System.DateTime mDateNeeded { get; set; }
		public string mRsmNo { get; set; }
		public string mJoNo { get; set; }
		public string mRequestFrom { get; set; }
		public string mRequestedBy { get; set; }
		public string mItemCode { get; set; }
		public string mItemDescription { get; set; }
		public decimal mRequestedQty { get; set; }
		public string mRsmUnit { get; set; }
		public decimal mBufferQty { get; set; }
		public string mDepartmentCode { get; set; }
		public string mWarehouseCode { get; set; }
		public bool mIsSample { get; set; }
		public bool mConfirm { get; set; }
		public int mProductId { get; set; }
		public string mProductCode { get; set; }
		public string mProductName { get; set; }
		public string mStatus { get; set; }
		/// <summary>
		/// mQuantity is an int, while mRequestedQty, mBufferQty and the stock figures are decimal.
		/// C# needs an explicit cast to store a decimal here, and the cast drops any fraction.
		/// </summary>
		public int mQuantity { get; set; }
		public string mProceed { get; set; }
		public decimal mWarehouseStock { get; set; }
		public decimal mSecWrhsStock { get; set; }
		public decimal mInTransit { get; set; }
		public string mInTransitUnit { get; set; }
		public decimal mIssued { get; set; }
		public decimal mPendingIssuance { get; set; }
		/// <summary>
		/// A plain string carried with the row; nothing in this class parses it.
		/// </summary>
		public string mRsmFilterSearchItems { get; set; }


		#endregion Properties

	}
}
