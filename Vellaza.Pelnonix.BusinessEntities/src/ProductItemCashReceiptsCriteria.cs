namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ProductItemCashReceipts. It inherits all fields and adds no new ones.
	/// </summary>
	public class ProductItemCashReceiptsCriteria : ProductItemCashReceipts
	{
		public ProductItemCashReceiptsCriteria() { } //end class constructor
	} //end of class ProductItemCashReceiptsCriteria
} //end namespace
