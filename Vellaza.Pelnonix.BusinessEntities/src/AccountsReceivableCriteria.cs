namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsReceivable. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsReceivableCriteria : AccountsReceivable
	{
		public AccountsReceivableCriteria() { } //end class constructor
	} //end of class AccountsReceivableCriteria
} //end namespace
