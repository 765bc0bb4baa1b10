namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for TransactionBook. It inherits all fields and adds no new ones.
	/// </summary>
	public class TransactionBookCriteria : TransactionBook
	{
		public TransactionBookCriteria() { } //end class constructor
	} //end of class TransactionBookCriteria
} //end namespace
