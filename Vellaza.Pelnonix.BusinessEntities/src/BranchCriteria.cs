namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for Branch. It inherits all fields and adds no new ones.
	/// </summary>
	public class BranchCriteria : Branch
	{
		public BranchCriteria() { } //end class constructor
	} //end of class BranchCriteria
} //end namespace
