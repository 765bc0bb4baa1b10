/*
 * Formula row with the same payable, net, VAT, discount, sequence and formula fields as the
 * product item rows, plus mCheckAmount. It has no int linking it to its TransactionBook header.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class TransactionBookDetails : BusinessBase
	{
		public override int mId { get; set; }
		public bool mIsPayable { get; set; }
		public bool mNetPurchasesSales { get; set; }
		public bool mVat { get; set; }
		public bool mDiscount { get; set; }
		public int mNoSequence { get; set; }
		public string mFormulaString { get; set; }
		public bool mCheckAmount { get; set; }

		public TransactionBookDetails() { }

	} // end of class TransactionBookDetails
}
