namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for BankBranch. It inherits all fields and adds no new ones.
	/// </summary>
	public class BankBranchCriteria : BankBranch
	{
		public BankBranchCriteria() { } //end class constructor
	} //end of class BankBranchCriteria
} //end namespace
