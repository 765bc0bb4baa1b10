namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ApprovalCode. It inherits all fields and adds no new ones.
	/// </summary>
	public class ApprovalCodeCriteria : ApprovalCode
	{
		public ApprovalCodeCriteria() { } //end class constructor
	} //end of class ApprovalCodeCriteria
} //end namespace
