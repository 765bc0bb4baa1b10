namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for BIRPrefixNo. It inherits all fields and adds no new ones.
	/// </summary>
	public class BIRPrefixNoCriteria : BIRPrefixNo
	{
		public BIRPrefixNoCriteria() { } //end class constructor
	} //end of class BIRPrefixNoCriteria
} //end namespace
