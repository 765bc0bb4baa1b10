namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentVoucherCancelled. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentVoucherCancelledCriteria : PaymentVoucherCancelled
	{
		public PaymentVoucherCancelledCriteria() { } //end class constructor
	} //end of class PaymentVoucherCancelledCriteria
} //end namespace
