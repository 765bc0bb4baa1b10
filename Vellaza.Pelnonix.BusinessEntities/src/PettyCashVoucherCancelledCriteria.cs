namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PettyCashVoucherCancelled. It inherits all fields and adds no new ones.
	/// </summary>
	public class PettyCashVoucherCancelledCriteria : PettyCashVoucherCancelled
	{
		public PettyCashVoucherCancelledCriteria() { } //end class constructor
	} //end of class PettyCashVoucherCancelledCriteria
} //end namespace
