/*
 * Purchase credit memo header tying a supplier id and a purchase order id to an amount,
 * particulars, a preparer and post and confirm flags. It holds one attached file as bytes with
 * name and type, display names, and current and deleted AttachedFilesCollection values from
 * Vellaza.Pelnonix.BusinessEntities.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Solrenex.BusinessEntities
{
	public class PurchaseCreditMemo : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public System.DateTime mDate { get; set; }
		public string mNumber { get; set; }
		public int mSupplierId { get; set; }
		public int mPurchaseOrderId { get; set; }
		public decimal mAmount { get; set; }
		public string mParticulars { get; set; }
		public int mPreparedById { get; set; }
		public bool mPost { get; set; }
		public string mTin { get; set; }
		public string mReceivingNo { get; set; }
		public bool mConfirm { get; set; }
		/// <summary>
		/// One file is held inline here while the collections can hold more. Nothing in this class
		/// links the two, and the byte array and both collections are null until assigned.
		/// </summary>
		public byte[] mFileAttached { get; set; }
		public string mFileName { get; set; }
		public string mFileType { get; set; }
		public string mAccomplishmentPeriod { get; set; }
		public string mCheckedByName { get; set; }
		public string mPreparedByName { get; set; }
		public string mSupplierIdName { get; set; }
		public string mPurchaseOrderNumber { get; set; }
		public AttachedFilesCollection mAttachedFilesCollection { get; set; }
		public AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
		#endregion Properties

	}
}
