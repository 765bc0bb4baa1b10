namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PayeeInformationLedger. It inherits all fields and adds no new ones.
	/// </summary>
	public class PayeeInformationLedgerCriteria : PayeeInformationLedger
	{
		public PayeeInformationLedgerCriteria() { } //end class constructor
	} //end of class PayeeInformationLedgerCriteria
} //end namespace
