namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ApprovalCodeRequest. It inherits all fields and adds no new ones.
	/// </summary>
	public class ApprovalCodeRequestCriteria : ApprovalCodeRequest
	{
		public ApprovalCodeRequestCriteria() { } //end class constructor
	} //end of class ApprovalCodeRequestCriteria
} //end namespace
