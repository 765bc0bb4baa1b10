namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria object that reuses every AccountsPayable field as a search field.
	/// </summary>
	public class AccountsPayableCriteria : AccountsPayable
	{
		public AccountsPayableCriteria() { } //end class constructor
	} //end of class AccountsPayableCriteria
} //end namespace
