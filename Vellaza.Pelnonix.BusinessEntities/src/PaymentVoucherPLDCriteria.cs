namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentVoucherPLD. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentVoucherPLDCriteria : PaymentVoucherPLD
	{
		public PaymentVoucherPLDCriteria() { } //end class constructor
	} //end of class PaymentVoucherPLDCriteria
} //end namespace
