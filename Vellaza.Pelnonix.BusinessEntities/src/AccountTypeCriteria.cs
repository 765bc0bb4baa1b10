namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountType. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountTypeCriteria : AccountType
	{
		public AccountTypeCriteria() { } //end class constructor
	} //end of class AccountTypeCriteria
} //end namespace
