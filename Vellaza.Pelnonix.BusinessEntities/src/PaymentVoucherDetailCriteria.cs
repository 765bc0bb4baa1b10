namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentVoucherDetail. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentVoucherDetailCriteria : PaymentVoucherDetail
	{
		public PaymentVoucherDetailCriteria() { } //end class constructor
	} //end of class PaymentVoucherDetailCriteria
} //end namespace
