namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountClassification. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountClassificationCriteria : AccountClassification
	{
		public AccountClassificationCriteria() { } //end class constructor
	} //end of class AccountClassificationCriteria
} //end namespace
