namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for BankRecon. It inherits all fields and adds no new ones.
	/// </summary>
	public class BankReconCriteria : BankRecon
	{
		public BankReconCriteria() { } //end class constructor
	} //end of class BankReconCriteria
} //end namespace
