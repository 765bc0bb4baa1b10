namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsReceivableCancelled. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsReceivableCancelledCriteria : AccountsReceivableCancelled
	{
		public AccountsReceivableCancelledCriteria() { } //end class constructor
	} //end of class AccountsReceivableCancelledCriteria
} //end namespace
