/*
 * Payee record holding contact fields, flags and ids of linked records, with no logic. Several int
 * ids are paired with a string whose name ends in Name, such as mTaxCoaId and mTaxCoaIdName.
 * Nothing here keeps a pair in step, so setting one leaves the other as it was.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class PayeeInformation : BusinessBase
	{
		public override int mId { get; set; }
		public string mCode { get; set; }
		public string mName { get; set; }
		public string mPayableTo { get; set; }
		public string mAddress1 { get; set; }
		public string mAddress2 { get; set; }
		public string mFaxNo { get; set; }
		public string mPayeeType { get; set; }
		public bool mActive { get; set; }
		public bool mVatable { get; set; }
		public int mVatableCoaId { get; set; }
		public string mVatableCoaIdName { get; set; }
		public int mTerms { get; set; }
		public int mTaxCoaId { get; set; }
		public int mCoaId { get; set; }
		public string mRefTable { get; set; }
		public bool mPost { get; set; }
		public string mPayeeTypeName { get; set; }
		public string mTaxCoaIdName { get; set; }
		public string mCoaIdName { get; set; }
		/// <summary>
		/// mIsIndividual sits beside the separate last, first and middle name fields and mName; the
		/// class does not build one from the others.
		/// </summary>
		public bool mIsIndividual { get; set; }
		public string mLastname { get; set; }
		public string mFirstname { get; set; }
		public string mMiddlename { get; set; }
		public int mPaymentTypeId { get; set; }
		public int mBankBranchId { get; set; }

		public PayeeInformation() { }
	} // end of class PayeeInformation
}
