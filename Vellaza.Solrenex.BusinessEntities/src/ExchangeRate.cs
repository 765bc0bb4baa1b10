/*
 * Stores an exchange rate between two currency ids on a date, with from, to and converted values
 * and two flags. No conversion is computed here, so mConvertedValue holds only what a caller
 * assigns.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ExchangeRate : BusinessBase
	{
		#region Properties

		public override int mId { get; set; }
		public System.DateTime mDate { get; set; }

		public int mCurrencyFromId { get; set; }

		public int mCurrencyToId { get; set; }
		public decimal mAmount { get; set; }
		public decimal mValueFrom { get; set; }
		public decimal mValueTo { get; set; }
		public decimal mConvertedValue { get; set; }
		public bool mIsDaily { get; set; }
		public bool mPost { get; set; }
		public string mEditButton { get; set; }


		#endregion Properties

	}
}
