/*
 * One issued line, tied to its issuance by mIssuanceId and to a receiving detail by
 * mReceivingDetailId. It carries product code, name and unit strings.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class IssuanceDetail : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public int mIssuanceId { get; set; }
		public int mProductId { get; set; }
		public int mReceivingDetailId { get; set; }
		public string mProductCode { get; set; }
		public string mProductName { get; set; }
		public string mUnitName { get; set; }
		public string mJoMachine { get; set; }
		/// <summary>
		/// mQuantity is decimal and mReservedQty is int, so arithmetic between them promotes the
		/// int to decimal.
		/// </summary>
		public decimal mQuantity { get; set; }
		public int mReservedQty { get; set; }
		public bool mDisable { get; set; }
		public string mRrNumber { get; set; }
		public int mSearchBarcodeId { get; set; }

		#endregion Properties
	}
}
