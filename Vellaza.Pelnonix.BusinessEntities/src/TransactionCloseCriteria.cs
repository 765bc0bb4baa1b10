namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for TransactionClose. It inherits all fields and adds no new ones.
	/// </summary>
	public class TransactionCloseCriteria : TransactionClose
	{
		public TransactionCloseCriteria() { } //end class constructor
	} //end of class TransactionCloseCriteria
} //end namespace
