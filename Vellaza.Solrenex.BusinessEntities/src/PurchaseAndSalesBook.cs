/*
 * One row of a purchase or sales book with date, party name and TIN, and document numbers (number,
 * PO, RR, invoice, transaction, reference). It holds description, account title and address. Its
 * decimal columns cover debit, credit, amount, payables, withholding, input and output tax, VAT,
 * net purchase, receivables, advances, deferred tax and local sales.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class PurchaseAndSalesBook : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public System.DateTime mDate { get; set; }
		public string mName { get; set; }
		public string mTin { get; set; }
		public string mNumber { get; set; }
		public string mPOnumber { get; set; }
		public string mRRnumber { get; set; }
        public string mInvoicenumber { get; set; }
        public string mTrxNo { get; set; }
		public string mDescription { get; set; }
		public string mAccountTitle { get; set; }
		/// <summary>
		/// Each amount column is a stored decimal that defaults to 0. The class derives no total or
		/// net figure from the others, so callers set each one.
		/// </summary>
		public decimal mDebitAmount { get; set; }
		public decimal mCreditAmount { get; set; }
		public decimal mAmount { get; set; }
		public decimal mAccountsPayableTrade { get; set; }
		public decimal mWithholdingTax { get; set; }
		public decimal mInputTax { get; set; }
		public decimal mInventory { get; set; }
		/// <summary>
		/// These sit beside mTin and mName as separate properties, so a row can carry both pairs
		/// with different values.
		/// </summary>
		public string mSuppliersTin { get; set; }
		public string mSuppliersName { get; set; }
		public string mAddress { get; set; }
		public string mRefNo { get; set; }
		public decimal mVat { get;set; }
		public decimal mNetPurchase { get; set; }
        public string mTransactionBookName { get; set; }
        public decimal mAccountsReceivableTrade { get; set; }
        public decimal mAdvancesFromCustomer { get; set; }
        public decimal mDeferredOutputTax { get; set; }
        public decimal mOutputTax { get; set; }
        public decimal mSalesLocal { get; set; }
		#endregion Properties

	}
}
