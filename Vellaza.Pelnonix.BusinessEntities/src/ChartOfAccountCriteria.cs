namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ChartOfAccount. It inherits all fields and adds no new ones.
	/// </summary>
	public class ChartOfAccountCriteria : ChartOfAccount
	{
		public ChartOfAccountCriteria() { } //end class constructor
	} //end of class ChartOfAccountCriteria
} //end namespace
