namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountGroup. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountGroupCriteria : AccountGroup
	{
		public AccountGroupCriteria() { } //end class constructor
	} //end of class AccountGroupCriteria
} //end namespace
