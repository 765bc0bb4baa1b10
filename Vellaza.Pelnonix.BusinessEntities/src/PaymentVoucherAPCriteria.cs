namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentVoucherAP. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentVoucherAPCriteria : PaymentVoucherAP
	{
		public PaymentVoucherAPCriteria() { } //end class constructor
	} //end of class PaymentVoucherAPCriteria
} //end namespace
