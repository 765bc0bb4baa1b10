namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentFor. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentForCriteria : PaymentFor
	{
		public PaymentForCriteria() { } //end class constructor
	} //end of class PaymentForCriteria
} //end namespace
