namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for TransactionPrefix. It inherits all fields and adds no new ones.
	/// </summary>
	public class TransactionPrefixCriteria : TransactionPrefix
	{
		public TransactionPrefixCriteria() { } //end class constructor
	} //end of class TransactionPrefixCriteria
} //end namespace
