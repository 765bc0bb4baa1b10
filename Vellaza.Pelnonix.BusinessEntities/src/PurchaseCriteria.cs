namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for Purchase. It inherits all fields and adds no new ones.
	/// </summary>
	public class PurchaseCriteria : Purchase
	{
		public PurchaseCriteria() { } //end class constructor
	} //end of class PurchaseCriteria
} //end namespace
