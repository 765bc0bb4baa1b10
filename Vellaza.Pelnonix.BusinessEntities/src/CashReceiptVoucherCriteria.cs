namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CashReceiptVoucher. It inherits all fields and adds no new ones.
	/// </summary>
	public class CashReceiptVoucherCriteria : CashReceiptVoucher
	{
		public CashReceiptVoucherCriteria() { } //end class constructor
	} //end of class CashReceiptVoucherCriteria
} //end namespace
