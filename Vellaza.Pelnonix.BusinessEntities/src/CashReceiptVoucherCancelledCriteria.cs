namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CashReceiptVoucherCancelled. It inherits all fields and adds no new ones.
	/// </summary>
	public class CashReceiptVoucherCancelledCriteria : CashReceiptVoucherCancelled
	{
		public CashReceiptVoucherCancelledCriteria() { } //end class constructor
	} //end of class CashReceiptVoucherCancelledCriteria
} //end namespace
