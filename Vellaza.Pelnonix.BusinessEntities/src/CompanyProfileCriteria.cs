namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CompanyProfile. It inherits all fields and adds no new ones.
	/// </summary>
	public class CompanyProfileCriteria : CompanyProfile
	{
		public CompanyProfileCriteria() { } //end class constructor
	} //end of class CompanyProfileCriteria
} //end namespace
