namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CashReceiptVoucherPLD. It inherits all fields and adds no new ones.
	/// </summary>
	public class CashReceiptVoucherPLDCriteria : CashReceiptVoucherPLD
	{
		public CashReceiptVoucherPLDCriteria() { } //end class constructor
	} //end of class CashReceiptVoucherPLDCriteria
} //end namespace
