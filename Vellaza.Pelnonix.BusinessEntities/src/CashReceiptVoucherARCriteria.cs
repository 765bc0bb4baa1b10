namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CashReceiptVoucherAR. It inherits all fields and adds no new ones.
	/// </summary>
	public class CashReceiptVoucherARCriteria : CashReceiptVoucherAR
	{
		public CashReceiptVoucherARCriteria() { } //end class constructor
	} //end of class CashReceiptVoucherARCriteria
} //end namespace
