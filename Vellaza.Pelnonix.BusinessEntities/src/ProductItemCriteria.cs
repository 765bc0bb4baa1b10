namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ProductItem. It inherits all fields and adds no new ones.
	/// </summary>
	public class ProductItemCriteria : ProductItem
	{
		public ProductItemCriteria() { } //end class constructor
	} //end of class ProductItemCriteria
} //end namespace
