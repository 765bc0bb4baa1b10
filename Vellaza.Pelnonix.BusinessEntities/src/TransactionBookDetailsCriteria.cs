namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for TransactionBookDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class TransactionBookDetailsCriteria : TransactionBookDetails
	{
		public TransactionBookDetailsCriteria() { } //end class constructor
	} //end of class TransactionBookDetailsCriteria
} //end namespace
