namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ProductItemSales. It inherits all fields and adds no new ones.
	/// </summary>
	public class ProductItemSalesCriteria : ProductItemSales
	{
		public ProductItemSalesCriteria() { } //end class constructor
	} //end of class ProductItemSalesCriteria
} //end namespace
