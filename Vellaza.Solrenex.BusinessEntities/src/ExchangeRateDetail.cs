/*
 * Per-date detail of an exchange rate, linked back through mExchangeRateId. It holds from, to and
 * converted values that this class stores but never computes.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class ExchangeRateDetail : BusinessBase
	{
		#region Properties

        public override int mId { get; set; }
        public int mExchangeRateId { get; set; }
        public System.DateTime mDate { get; set; }
        public decimal mFromValue { get; set; }
        public decimal mToValue { get; set; }
        public decimal mConvertedValue { get; set; }
		#endregion Properties

	}
}
