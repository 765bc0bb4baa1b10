namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CompanyNames. It inherits all fields and adds no new ones.
	/// </summary>
	public class CompanyNamesCriteria : CompanyNames
	{
		public CompanyNamesCriteria() { } //end class constructor
	} //end of class CompanyNamesCriteria
} //end namespace
