/*
 * Serves as a wide row for receiving and inventory data: receipt header details, quantities in two
 * units, approval names, and a stock ledger of beginning, received, returned, issued and ending
 * figures. Most ledger sections come as quantity, unit cost and total cost. Planning figures such
 * as reorder level, minimum, on hand, buffer and GIT quantities sit alongside. The read-only
 * caption properties return fixed text, so a report bound to this type reads its headings from the
 * same object as its values.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class Receipts : BusinessBase
    {
        public override int mId { get; set; }
        /// <summary>
        /// Both receiving ids are kept so a row can point at a receiving header and at one of its
        /// lines; either stays 0 when unset.
        /// </summary>
        public int mReceivingId { get; set; }
        public int mReceivingDetailId { get; set; }

        public DateTime mDate { get; set; }
        public string mRrNumber { get; set; }
        public string mPoNumber { get; set; }
        public string mSupplier { get; set; }
        public string mCode { get; set; }
        public string mName { get; set; }
        public decimal mQuantity { get; set; }
        public string mUnit { get; set; }
        /// <summary>
        /// A second quantity and unit sit beside mQuantity and mUnit, so a row can carry the same
        /// receipt in two units.
        /// </summary>
        public decimal mInventoryQty { get; set; }
        public string mInventoryUnit { get; set; }
        /// <summary>
        /// mIsEmv and mInspectionTimeLimit are strings, not a bool and a number, so their text is
        /// shown exactly as supplied.
        /// </summary>
        public string mIsEmv { get; set; }
        public string mInspectionTimeLimit { get; set; }
        public string mProjectByName { get; set; }
        public decimal mRemainingStocks { get; set; }
        public decimal mAverageCost { get; set; }
        public string mStatus { get; set; }
        public string mRecommendation { get; set; }
        public int mPreparedById { get; set; }
        public string mPreparedByName { get; set; }
        public int mRecommendedById { get; set; }
        public string mRecommendedByName { get; set; }
        public string mInspection { get; set; }

        /// <summary>
        /// Net purchase and available-for-issuance figures are stored as given. Nothing in this
        /// class derives them from the other columns, so the code that fills a row must keep them
        /// consistent.
        /// </summary>
        public decimal mNetPurchaseQty { get; set; }
        public decimal mNetPurchaseTotalCost { get; set; }
        public decimal mAvailableIssuanceQty { get; set; }
        public decimal mAvailableIssuanceUnitCost { get; set; }
        public decimal mAvailableIssuanceTotalCost { get; set; }
        public decimal mReservedQty { get; set; }
        public string mDmNumber { get; set; }

        public string mReservationNumber { get; set; }
        public string mJobOrderNumber { get; set; }
        public string mIssuanceNumber { get; set; }

        public string mInventoryData { get; set; }
        public decimal mQtyMaterialReq { get; set; }
        public decimal mQtyOngoingReq { get; set; }
        public decimal mIssuanceQty { get; set; }
        public decimal mIssuanceTotalCost { get; set; }
        /// <summary>
        /// Returns and net issuance carry only a quantity and a total cost, with no unit cost
        /// field. The other ledger sections each have all three figures.
        /// </summary>
        public decimal mBeginningQty { get; set; }
        public decimal mBeginningUnitCost { get; set; }
        public decimal mBeginningTotalCost { get; set; }
        public decimal mReceivedQty { get; set; }
        public decimal mReceivedUnitCost { get; set; }
        public decimal mReceivedTotalCost { get; set; }
        public decimal mReturnQty { get; set; }
        public decimal mReturnTotalCost { get; set; }
        public decimal mIssuedQty { get; set; }
        public decimal mIssuedUnitCost { get; set; }
        public decimal mIssuedTotalCost { get; set; }
        public decimal mReturnToWarehouseQty { get; set; }
        public decimal mReturnToWarehouseUnitCost { get; set; }
        public decimal mReturnToWarehouseTotalCost { get; set; }
        public decimal mNetIssuanceQty { get; set; }
        public decimal mNetIssuanceTotalCost { get; set; }
        public decimal mEndingQty { get; set; }
        public decimal mEndingUnitCost { get; set; }
        public decimal mEndingTotalCost { get; set; }
        public decimal mReorderLevel { get; set; }
        public decimal mMinimumQty { get; set; }
        public decimal mOnhandQty { get; set; }
        public decimal mBufferQty { get; set; }
        public decimal mGitQty { get; set; }
        public bool mConfirm { get; set; }

        /// <summary>
        /// Caption getters have no setter and no backing field. Each returns the same literal on
        /// every call and cannot be changed by binding or assignment.
        /// </summary>
        public string mBeginningBalance
        {
            get { return "Beginning Balance"; }
        }

        public string mPurchases
        {
            get { return "Purchases"; }
        }

        public string mReturnSupplier
        {
            get { return "Return Supplier"; }
        }

        public string mNetPurchase
        {
            get { return "Net Purchase"; }
        }

        public string mAvailableForIssuance
        {
            get { return "Available For Issuance"; }
        }

        /// <summary>
        /// mIssuanceHeader and mIssuance both return "Issuance", so either can be bound wherever
        /// that caption is needed.
        /// </summary>
        public string mIssuanceHeader
        {
            get { return "Issuance"; }
        }

        public string mIssuance
        {
            get { return "Issuance"; }
        }

        public string mReturnToWarehouse
        {
            get { return "Return To Warehouse"; }
        }

        public string mNetIssuance
        {
            get { return "Net Issuance"; }
        }

        public string mEndingBalance
        {
            get { return "Ending Balance"; }
        }

        /// <summary>
        /// These three captions name the columns within each ledger section, not a section itself.
        /// </summary>
        public string mQuantityHeader
        {
            get { return "Quantity"; }
        }

        public string mUnitCostHeader
        {
            get { return "Unit Cost"; }
        }

        public string mTotalCostHeader
        {
            get { return "Total Cost"; }
        }

    }

}
