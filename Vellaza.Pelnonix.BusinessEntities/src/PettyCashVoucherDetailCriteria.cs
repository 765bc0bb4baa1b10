using Vellaza.Pelnonix.BusinessEntities.Localization;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PettyCashVoucherDetail. It inherits all fields and adds no new ones, despite
	/// the extra usings.
	/// </summary>
	public class PettyCashVoucherDetailCriteria : PettyCashVoucherDetail
	{
		public PettyCashVoucherDetailCriteria() { } //end class constructor
	} //end of class PettyCashVoucherDetailCriteria
} //end namespace
