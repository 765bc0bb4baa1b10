namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PaymentType. It inherits all fields and adds no new ones.
	/// </summary>
	public class PaymentTypeCriteria : PaymentType
	{
		public PaymentTypeCriteria() { } //end class constructor
	} //end of class PaymentTypeCriteria
} //end namespace
