/*
 * Petty cash voucher header: payee and account ids, creation and invoice dates, several document
 * number strings and two detail collections, the second named Deleted. Nothing is initialized, so
 * collections start null, dates start at DateTime.MinValue and ids start at 0.
 */
using System;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class PettyCashVoucher : BusinessBase
	{
		public override int mId { get; set; }
		/// <summary>
		/// mPayeeInformation is an int id, not a PayeeInformation object.
		/// </summary>
		public int mPayeeInformation { get; set; }
		public DateTime mDateCreated { get; set; }
		public DateTime mInvoiceDate { get; set; }
		public string mDrNo { get; set; }
		public string mSiNo { get; set; }
		public string mRrNo { get; set; }
		public string mPrNo { get; set; }
		public int mPayeeAccountId { get; set; }
		public PettyCashVoucherDetailCollection mPettyCashVoucherDetailCollection { get; set; }
		public PettyCashVoucherDetailCollection mPettyCashVoucherDetailCollectionDeleted { get; set; }
		public string mPurchasesType { get; set; }
		public string mPostingType { get; set; }

		public PettyCashVoucher() { }
	} // end of class PettyCashVoucher
}
