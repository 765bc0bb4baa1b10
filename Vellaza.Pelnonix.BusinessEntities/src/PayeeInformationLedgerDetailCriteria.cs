namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PayeeInformationLedgerDetail. It inherits all fields and adds no new ones.
	/// </summary>
	public class PayeeInformationLedgerDetailCriteria : PayeeInformationLedgerDetail
	{
		public PayeeInformationLedgerDetailCriteria() { } //end class constructor
	} //end of class PayeeInformationLedgerDetailCriteria
} //end namespace
