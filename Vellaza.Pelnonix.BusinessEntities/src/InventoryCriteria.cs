namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for Inventory. It inherits all fields and adds no new ones.
	/// </summary>
	public class InventoryCriteria : Inventory
	{
		public InventoryCriteria() { } //end class constructor
	} //end of class InventoryCriteria
} //end namespace
