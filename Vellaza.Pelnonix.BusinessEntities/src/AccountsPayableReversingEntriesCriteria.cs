namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsPayableReversingEntries. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsPayableReversingEntriesCriteria : AccountsPayableReversingEntries
	{
		public AccountsPayableReversingEntriesCriteria() { } //end class constructor
	} //end of class AccountsPayableReversingEntriesCriteria
} //end namespace
