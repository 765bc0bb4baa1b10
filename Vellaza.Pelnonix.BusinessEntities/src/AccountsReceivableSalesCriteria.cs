namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsReceivableSales. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsReceivableSalesCriteria : AccountsReceivableSales
	{
		public AccountsReceivableSalesCriteria() { } //end class constructor
	} //end of class AccountsReceivableSalesCriteria
} //end namespace
