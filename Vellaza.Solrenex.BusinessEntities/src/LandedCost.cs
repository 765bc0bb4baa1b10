/*
 * Landed cost header for a receiving id, holding freight, insurance, brokerage, landed and foreign
 * cost amounts, and post state and date. It also carries PO, receiving, supplier, item, unit, TIN
 * and invoice strings, plus current and deleted LandedCostDetailCollection values.
 */
namespace Vellaza.Solrenex.BusinessEntities
{
	public class LandedCost : BusinessBase
	{
		#region Properties

        public override int mId { get; set; }
        public System.DateTime mDate { get; set; }
        public string mNumber { get; set; }
        public int mReceivingId { get; set; }
        public decimal mFreight { get; set; }
        public decimal mInsurance { get; set; }
        public decimal mBrokerage { get; set; }
        /// <summary>
        /// mLandedCost is a stored value. This class does not sum mFreight, mInsurance and
        /// mBrokerage into it, so it reflects only what a caller assigns.
        /// </summary>
        public decimal mLandedCost { get; set; }
        public decimal mForeignCost { get; set; }
        public bool mPost { get; set; }
        public System.DateTime mDatePosted { get; set; }
        public string mPurchaseOrderNo { get; set; }
        public string mReceivingNumber { get; set; }
        public string mSupplierName { get; set; }
        public string mItemCode { get; set; }
        public decimal mQuantity { get; set; }
        public string mUnitName { get; set; }
        public string mTinNo { get; set; }
        public string mInvoiceNo { get; set; }
        /// <summary>
        /// Both collections are null until assigned, so a caller must set them before adding lines.
        /// </summary>
        public LandedCostDetailCollection mLandedCostDetailCollection { get; set; }
        public LandedCostDetailCollection mDeletedLandedCostDetailCollection { get; set; }
		#endregion Properties

	}
}
