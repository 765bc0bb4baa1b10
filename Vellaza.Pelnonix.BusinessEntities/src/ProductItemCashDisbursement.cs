/*
 * Row tied to a product item through the int mProductItem. It carries flags for payable, net
 * purchases or sales, VAT and discount, an int mNoSequence, and a formula string this class does
 * not parse.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class ProductItemCashDisbursement : BusinessBase
	{
		public override int mId { get; set; }
		public int mProductItem { get; set; }
		public bool mIsPayable { get; set; }
		public bool mNetPurchasesSales { get; set; }
		public bool mVat { get; set; }
		public bool mDiscount { get; set; }
		public int mNoSequence { get; set; }
		public string mFormulaString { get; set; }

		public ProductItemCashDisbursement() { }

	} // end of class ProductItemCashDisbursement
}
