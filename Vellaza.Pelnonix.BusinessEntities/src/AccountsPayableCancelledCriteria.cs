namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Search criteria carry every field of AccountsPayableCancelled and add nothing of their own.
	/// </summary>
	public class AccountsPayableCancelledCriteria : AccountsPayableCancelled
	{
		public AccountsPayableCancelledCriteria() { } //end class constructor
	} //end of class AccountsPayableCancelledCriteria
} //end namespace
