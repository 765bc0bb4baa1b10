namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for PayeeInformation. It inherits all fields and adds no new ones.
	/// </summary>
	public class PayeeInformationCriteria : PayeeInformation
	{
		public PayeeInformationCriteria() { } //end class constructor
	} //end of class PayeeInformationCriteria
} //end namespace
