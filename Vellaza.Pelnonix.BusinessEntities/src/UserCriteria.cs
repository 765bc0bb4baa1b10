namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for User. It inherits all fields and adds no new ones.
	/// </summary>
	public class UserCriteria : User
	{
		public UserCriteria() { } //end class constructor
	} //end of class UserCriteria
} //end namespace
