namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CashReceiptVoucherDetail. It inherits all fields and adds no new ones.
	/// </summary>
	public class CashReceiptVoucherDetailCriteria : CashReceiptVoucherDetail
	{
		public CashReceiptVoucherDetailCriteria() { } //end class constructor
	} //end of class CashReceiptVoucherDetailCriteria
} //end namespace
