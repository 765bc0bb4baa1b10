/*
 * Reservation row linking a receiving detail id to a job order id. It holds quantity, reserved and
 * available-to-reserve counts, who reserved it, when and why, and two status flags. RR, RSM,
 * supplier, code, name and unit strings are carried for display.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
    public class IssuanceReservation : BusinessBase
    {
        #region Properties

        public override int mId { get; set; }
        public System.DateTime mDate { get; set; }
        public int mReceivingDetailId { get; set; }
        public int mJobOrderId { get; set; }
        /// <summary>
        /// All three quantity fields are int. No code here keeps mReservedQty or
        /// mAvailableQtyReserve within mQuantity.
        /// </summary>
        public int mQuantity { get; set; }
        public int mReservedQty { get; set; }
        public int mAvailableQtyReserve { get; set; }
        public string mReservedBy { get; set; }
        public System.DateTime mReservationDate { get; set; }
        public string mReservationRemarks { get; set; }
        public bool mIsReserved { get; set; }
        public bool mIsAvailableToReserved { get; set; }
        public string mRrNumber { get; set; }
        public string mRsmNumber { get; set; }
        public string mSupplier { get; set; }
        public string mCode{get;set;}
        public string mName { get; set; }
        public string mUnit { get; set; }
        #endregion Properties

	}
}
