namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ChartOfAccountSetup. It inherits all fields and adds no new ones.
	/// </summary>
	public class ChartOfAccountSetupCriteria : ChartOfAccountSetup
	{
		public ChartOfAccountSetupCriteria() { } //end class constructor
	} //end of class ChartOfAccountSetupCriteria
} //end namespace
