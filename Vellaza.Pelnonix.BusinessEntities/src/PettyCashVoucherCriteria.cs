namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PettyCashVoucher. It inherits all fields and adds no new ones.
	/// </summary>
	public class PettyCashVoucherCriteria : PettyCashVoucher
	{
		public PettyCashVoucherCriteria() { } //end class constructor
	} //end of class PettyCashVoucherCriteria
} //end namespace
