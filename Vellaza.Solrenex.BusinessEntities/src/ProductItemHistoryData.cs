/*
 * Flat row combining dates, a document name and number, and quantity figures (qty, received, PR,
 * PO, RR, requested, ordered, on-going). It also holds unit price, currency, payment terms,
 * product fields, status, and requester, checker, preparer and project names.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
	public class ProductItemHistoryData : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		/// <summary>
		/// Both dates are non-nullable, so missing values surface as DateTime.MinValue.
		/// </summary>
		public System.DateTime mDate { get; set; }
		public System.DateTime mDateRequired { get; set; }
		public string mName { get; set; }
		public string mNumber { get; set; }
		public decimal mQty { get; set; }
		public decimal mReceivedQty { get; set; }
		public string mUnit { get; set; }
		public decimal mUnitPrice { get; set; }
		public string mCurrency { get; set; }
		public string mDescription { get; set; }
		public string mProductCode { get; set; }
		public string mProductName { get; set; }
		public decimal mOnGoing { get; set; }
		public decimal mPRQty { get; set; }
		public decimal mPOQty { get; set; }
		public decimal mRRQty { get; set; }
		public string mPaymentTerms { get; set; }
		public decimal mRequested { get; set; }
		public decimal mOrdered { get; set; }
		public string mRSMNumber { get; set; }
		public string mRequestedByName { get; set; }
		public string mCheckedByName { get; set; }
		public string mPreparedByName { get; set; }
		/// <summary>
		/// The approver is carried as an int id, while requester, checker, preparer and project
		/// appear only as name strings.
		/// </summary>
		public int mApprovedById { get; set; }
		public string mStatus { get; set; }
		public string mProjectByName { get; set; }

		#endregion Properties
	}
}
