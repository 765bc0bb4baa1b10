/*
 * Carries one flat report row whose type mixes inventory quantities, sales, purchase, tax and
 * ledger columns. Any column a caller does not set stays at its default: 0, null or
 * DateTime.MinValue.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class BIRReports
         : BusinessBase

    {
        #region Constructors

        public BIRReports()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }
        public string mCode { get; set; }
        public string mName { get; set; }
        public int mBeginningQty { get; set; }
        public decimal mBeginningAmount { get; set; }
        public int mReceivedQty { get; set; }
        public decimal mReceivedAmount { get; set; }
        public int mIssuedQty { get; set; }
        public decimal mIssuedPrice { get; set; }
        /// <summary>
        /// The ending quantity, unit cost and total cost are stored values. Nothing here computes
        /// them from the beginning, received and issued columns.
        /// </summary>
        public int mEndingUnitQty { get; set; }
        public decimal mEndingUnitCost { get; set; }
        public decimal mEndingTotalCost { get; set; }
        public DateTime mDate { get; set; }
        public string mCustomerTin { get; set; }
        public string mCustomerName { get; set; }
        public string mAddress { get; set; }
        public string mDescription { get; set; }
        public string mRefNo { get; set; }
        public decimal mAmount { get; set; }
        public decimal mDiscount { get; set; }
        public decimal mVat { get; set; }
        public decimal mNetSales { get; set; }
        public decimal mWithholdingTax { get; set; }
        public decimal mOutputVat { get; set; }
        public decimal mInputVat { get; set; }
        public string mSuppliersTin { get; set; }
        public string mSuppliersName { get; set; }
        public decimal mNetPurchase { get; set; }
        /// <summary>
        /// Money columns above are decimal, but mDebitAmount and mCreditAmount are double, so
        /// adding them to the decimal columns requires an explicit cast.
        /// </summary>
        public double mDebitAmount { get; set; }
        public double mCreditAmount { get; set; }
        public string mAccountCode { get; set; }
        public DateTime mPreparedByDate { get; set; }
        public string mTrxNo { get; set; }
        public string mChartOfAccountIdName { get; set; }
    }
}
