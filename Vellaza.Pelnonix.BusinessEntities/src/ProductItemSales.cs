/*
 * Row tied to a product item by mProductItem, holding payable, net, VAT and discount flags,
 * mNoSequence and an unparsed mFormulaString.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class ProductItemSales : BusinessBase
	{
		public override int mId { get; set; }
		public int mProductItem { get; set; }
		public bool mIsPayable { get; set; }
		public bool mNetPurchasesSales { get; set; }
		public bool mVat { get; set; }
		public bool mDiscount { get; set; }
		public int mNoSequence { get; set; }
		public string mFormulaString { get; set; }

		public ProductItemSales() { }

	} // end of class ProductItemSales
}
