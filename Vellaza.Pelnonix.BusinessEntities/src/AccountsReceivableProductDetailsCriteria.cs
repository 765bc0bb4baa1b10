namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsReceivableProductDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsReceivableProductDetailsCriteria : AccountsReceivableProductDetails
	{
		public AccountsReceivableProductDetailsCriteria() { } //end class constructor
	} //end of class AccountsReceivableProductDetailsCriteria
} //end namespace
