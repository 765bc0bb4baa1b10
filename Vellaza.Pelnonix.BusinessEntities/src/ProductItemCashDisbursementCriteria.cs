namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for ProductItemCashDisbursement. It inherits all fields and adds no new ones.
	/// </summary>
	public class ProductItemCashDisbursementCriteria : ProductItemCashDisbursement
	{
		public ProductItemCashDisbursementCriteria() { } //end class constructor
	} //end of class ProductItemCashDisbursementCriteria
} //end namespace
