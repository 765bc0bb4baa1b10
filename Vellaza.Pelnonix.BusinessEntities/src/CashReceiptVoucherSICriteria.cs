namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CashReceiptVoucherSI. It inherits all fields and adds no new ones.
	/// </summary>
	public class CashReceiptVoucherSICriteria : CashReceiptVoucherSI
	{
		public CashReceiptVoucherSICriteria() { } //end class constructor
	} //end of class CashReceiptVoucherSICriteria
} //end namespace
