/*
 * Product item record with cost, price, linked account ids and their display names, and four pairs
 * of child collections: purchase, sales, cash disbursement and cash receipts rows. Each pair holds
 * a current collection and one named Deleted, and all eight start null.
 */
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class ProductItem : BusinessBase
	{
		public override int mId { get; set; }
		public double mCost { get; set; }
		public double mPrice { get; set; }
		/// <summary>
		/// These three account ids each have a matching Name string further down; the class does
		/// not fill the names from the ids.
		/// </summary>
		public int mChartOfAccountIdPayable { get; set; }
		public int mChartOfAccountIdSales { get; set; }
		public int mChartOfAccountIdReturn { get; set; }
		public string mRefTable { get; set; }
		public int mCashDisbursementId { get; set; }
		public int mCashReceiptsId { get; set; }
		public string mChartOfAccountIdPayableName { get; set; }
		public string mChartOfAccountIdSalesName { get; set; }
		public string mChartOfAccountIdReturnName { get; set; }
		/// <summary>
		/// mAtcCodeIdName and mProductCategoryIdName have no matching id property in this class.
		/// </summary>
		public string mAtcCodeIdName { get; set; }
		public string mProductCategoryIdName { get; set; }
		public ProductItemPurchaseCollection mProductItemPurchaseCollection { get; set; }
		public ProductItemPurchaseCollection mProductItemPurchaseCollectionDeleted { get; set; }
		public ProductItemSalesCollection mProductItemSalesCollection { get; set; }
		public ProductItemSalesCollection mProductItemSalesCollectionDeleted { get; set; }
		public ProductItemCashDisbursementCollection mProductItemCashDisbursementCollection { get; set; }
		public ProductItemCashDisbursementCollection mProductItemCashDisbursementCollectionDeleted { get; set; }
		public ProductItemCashReceiptsCollection mProductItemCashReceiptsCollection { get; set; }
		public ProductItemCashReceiptsCollection mProductItemCashReceiptsCollectionDeleted { get; set; }

		public ProductItem() { }
	} // end of class ProductItem
}
