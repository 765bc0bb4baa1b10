namespace Vellaza.Pelnonix.BusinessEntities
{
	/// <summary>
	/// Criteria for CashDisbursementAndReceipt. It inherits all fields and adds no new ones.
	/// </summary>
	public class CashDisbursementAndReceiptCriteria : CashDisbursementAndReceipt
	{
		public CashDisbursementAndReceiptCriteria() { } //end class constructor
	} //end of class CashDisbursementAndReceiptCriteria
} //end namespace
