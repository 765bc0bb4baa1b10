namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ProductItemPurchase. It inherits all fields and adds no new ones.
	/// </summary>
	public class ProductItemPurchaseCriteria : ProductItemPurchase
	{
		public ProductItemPurchaseCriteria() { } //end class constructor
	} //end of class ProductItemPurchaseCriteria
} //end namespace
