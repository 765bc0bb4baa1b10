namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsPayableReceiving. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsPayableReceivingCriteria : AccountsPayableReceiving
	{
		public AccountsPayableReceivingCriteria() { } //end class constructor
	} //end of class AccountsPayableReceivingCriteria
} //end namespace
