namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AtcCode. It inherits all fields and adds no new ones.
	/// </summary>
	public class AtcCodeCriteria : AtcCode
	{
		public AtcCodeCriteria() { } //end class constructor
	} //end of class AtcCodeCriteria
} //end namespace
