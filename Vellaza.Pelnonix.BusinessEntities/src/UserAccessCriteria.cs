namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for UserAccess. It inherits all fields and adds no new ones.
	/// </summary>
	public class UserAccessCriteria : UserAccess
	{
		public UserAccessCriteria() { } //end class constructor
	} //end of class UserAccessCriteria
} //end namespace
