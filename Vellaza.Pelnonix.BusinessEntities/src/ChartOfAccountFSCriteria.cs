namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ChartOfAccountFS. It inherits all fields and adds no new ones.
	/// </summary>
	public class ChartOfAccountFSCriteria : ChartOfAccountFS
	{
		public ChartOfAccountFSCriteria() { } //end class constructor
	} //end of class ChartOfAccountFSCriteria
} //end namespace
