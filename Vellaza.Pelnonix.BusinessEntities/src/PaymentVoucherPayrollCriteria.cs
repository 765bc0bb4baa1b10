namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentVoucherPayroll. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentVoucherPayrollCriteria : PaymentVoucherPayroll
	{
		public PaymentVoucherPayrollCriteria() { } //end class constructor
	} //end of class PaymentVoucherPayrollCriteria
} //end namespace
