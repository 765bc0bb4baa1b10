namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsPayableDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsPayableDetailsCriteria : AccountsPayableDetails
	{
		public AccountsPayableDetailsCriteria() { } //end class constructor
	} //end of class AccountsPayableDetailsCriteria
} //end namespace
