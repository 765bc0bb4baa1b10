namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for TransactionCloseDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class TransactionCloseDetailsCriteria : TransactionCloseDetails
	{
		public TransactionCloseDetailsCriteria() { } //end class constructor
	} //end of class TransactionCloseDetailsCriteria
} //end namespace
