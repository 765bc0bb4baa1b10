namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for BankReconDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class BankReconDetailsCriteria : BankReconDetails
	{
		public BankReconDetailsCriteria() { } //end class constructor
	} //end of class BankReconDetailsCriteria
} //end namespace
