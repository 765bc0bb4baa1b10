namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountCategory. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountCategoryCriteria : AccountCategory
	{
		public AccountCategoryCriteria() { } //end class constructor
	} //end of class AccountCategoryCriteria
} //end namespace
