namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for BankBranchCheckDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class BankBranchCheckDetailsCriteria : BankBranchCheckDetails
	{
		public BankBranchCheckDetailsCriteria() { } //end class constructor
	} //end of class BankBranchCheckDetailsCriteria
} //end namespace
