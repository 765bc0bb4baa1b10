namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for AccountsPayableProductDetails. It inherits all fields and adds no new ones.
	/// </summary>
	public class AccountsPayableProductDetailsCriteria : AccountsPayableProductDetails
	{
		public AccountsPayableProductDetailsCriteria() { } //end class constructor
	} //end of class AccountsPayableProductDetailsCriteria
} //end namespace
