namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentVoucher. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentVoucherCriteria : PaymentVoucher
	{
		public PaymentVoucherCriteria() { } //end class constructor
	} //end of class PaymentVoucherCriteria
} //end namespace
