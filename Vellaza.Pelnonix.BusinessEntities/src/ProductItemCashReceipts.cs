/*
 * Same fields as ProductItemCashDisbursement, ProductItemPurchase and ProductItemSales, but a
 * distinct type, so an instance of one cannot be assigned to another.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class ProductItemCashReceipts : BusinessBase
	{
		public override int mId { get; set; }
		public int mProductItem { get; set; }
		public bool mIsPayable { get; set; }
		public bool mNetPurchasesSales { get; set; }
		public bool mVat { get; set; }
		public bool mDiscount { get; set; }
		public int mNoSequence { get; set; }
		public string mFormulaString { get; set; }

		public ProductItemCashReceipts() { }

	} // end of class ProductItemCashReceipts
}
