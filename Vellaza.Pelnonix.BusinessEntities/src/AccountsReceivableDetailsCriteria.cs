namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsReceivableDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsReceivableDetailsCriteria : AccountsReceivableDetails
	{
		public AccountsReceivableDetailsCriteria() { } //end class constructor
	} //end of class AccountsReceivableDetailsCriteria
} //end namespace
