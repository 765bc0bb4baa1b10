namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentVoucherPO. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentVoucherPOCriteria : PaymentVoucherPO
	{
		public PaymentVoucherPOCriteria() { } //end class constructor
	} //end of class PaymentVoucherPOCriteria
} //end namespace
