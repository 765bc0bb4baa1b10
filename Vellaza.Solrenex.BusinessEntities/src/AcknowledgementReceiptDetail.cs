/*
 * Holds one line of an acknowledgement receipt, joined to its header by mAcknowledgementReceiptId
 * and to receivable records by id. Its money fields are decimal, and nothing here recalculates
 * mBalance, mTotalAmount or mSiAmount from the other amounts.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class AcknowledgementReceiptDetail
         : BusinessBase

    {
        #region Constructors

        public AcknowledgementReceiptDetail()
            : base()
        {
        }
        #endregion

        public override int mId { get; set; }

        /// <summary>
        /// Must equal the owning AcknowledgementReceipt.mId for the line to belong to it; it stays
        /// 0 until set.
        /// </summary>
        public int mAcknowledgementReceiptId { get; set; }
        public int mAccountsReceivableId { get; set; }
        public int mAccountsReceivableDetailId { get; set; }
        public decimal mInvoiceAmount { get; set; }
        public decimal mEwtAmount { get; set; }
        public decimal mAmountPaid { get; set; }
        public decimal mBalance { get; set; }
        public int mModeOfPaymentId { get; set; }
        public int mArDetailId { get; set; }
        public decimal mWithholdingTax { get; set; }
        /// <summary>
        /// A plain flag that defaults to false; nothing in this class filters or totals lines by
        /// it.
        /// </summary>
        public bool mIsSelect { get; set; }
        public DateTime mDate { get; set; }
        public string mCustomerName { get; set; }
        public string mAddress { get; set; }
        public string mTinNo { get; set; }
        public DateTime mDeliveryDate { get; set; }
        public DateTime mDueDate { get; set; }
        public string mTrxNo { get; set; }
        public string mServiceInvoiceNo { get; set; }
        public string mWacNo { get; set; }
        public string mUnit { get; set; }
        public string mItemDescription { get; set; }
        public int mQuantity { get; set; }
        public decimal mTotalAmount { get; set; }
        public decimal mSiAmount { get; set; }
    }


}
