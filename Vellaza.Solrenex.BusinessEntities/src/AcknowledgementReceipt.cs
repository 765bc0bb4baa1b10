/*
 * Holds one acknowledgement receipt header as plain settable properties. Its lines sit in an
 * AcknowledgementReceiptDetailCollection, with a second collection of the same type named for
 * deleted lines. No property computes or checks anything. Totals, display names and ids agree only
 * when the code that fills the object makes them agree. Sign-off, cancellation, printing and
 * status-count fields that every entity shares are inherited from BusinessBase.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class AcknowledgementReceipt
         : BusinessBase

    {
        #region Constructors

        public AcknowledgementReceipt()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// Overrides the abstract id that BusinessBase requires of every entity; it is 0 on a new
        /// instance until something assigns it.
        /// </summary>
        public override int mId { get; set; }

        public int mCompanyId { get; set; }
        public string mNumber { get; set; }
        /// <summary>
        /// An unset DateTime here holds DateTime.MinValue, not null, so that value is what marks a
        /// date that was never filled.
        /// </summary>
        public DateTime mDate { get; set; }
        public int mCustomerId { get; set; }
        public int mModeOfPaymentId { get; set; }
        public int mBankId { get; set; }
        public string mCheckNo { get; set; }
        public int mPreparedById { get; set; }
        public int mCheckedById { get; set; }
        public int mApprovedById { get; set; }
        public bool mPost { get; set; }
        public bool mWithQuote { get; set; }
        public string mSubjectForEmail { get; set; }
        public string mNotes { get; set; }

        /// <summary>
        /// These name strings have no link to the matching id properties above, so changing
        /// mPreparedById leaves mPreparedByName as it was.
        /// </summary>
        public string mPreparedByName { get; set; }
        public string mCheckedByName { get; set; }
        public string mApprovedByName { get; set; }
        public string mCustomerName { get; set; }
        public string mAddress { get; set; }
        public string mTinNo { get; set; }
        public string mTelNo { get; set; }
        /// <summary>
        /// Both detail collections are null after construction, because the constructor assigns
        /// nothing. Create them before adding or moving lines.
        /// </summary>
        public AcknowledgementReceiptDetailCollection mAcknowledgementReceiptDetailCollection { get; set; }
        public AcknowledgementReceiptDetailCollection mDeletedAcknowledgementReceiptDetailCollection { get; set; }
        public bool mConfirm { get; set; }
        public int mPayeeInformation { get; set; }
        public DateTime mDateCreated { get; set; }
        public DateTime mDeliveryDate { get; set; }
        public DateTime mDueDate { get; set; }
        public string mDrNo { get; set; }
        public string mSiNo { get; set; }
        public string mRrNo { get; set; }
        public string mPrNo { get; set; }
        public int mPayeeAccountId { get; set; }
        public int mEwtAccountId { get; set; }
        /// <summary>
        /// mEwtRate and mTaxRate are plain doubles with no range check, so their scale is whatever
        /// the filling code uses.
        /// </summary>
        public double mEwtRate { get; set; }
        public int mDiscountId { get; set; }
        public int mVatableAccountId { get; set; }
        public bool mVatable { get; set; }
        public string mPreaparedBy { get; set; }
        public DateTime mPreaparedByDate { get; set; }
        public string mProductIdName { get; set; }
        public string mCrvTrxNo { get; set; }
        /// <summary>
        /// Unlike the other dates on this class, mCrvDate is a string, so nothing parses it or
        /// checks that it holds a date.
        /// </summary>
        public string mCrvDate { get; set; }
        public bool mSawtTransaction { get; set; }
        public string mSalesType { get; set; }
        public int mProjectId { get; set; }
        public string mProjectIdName { get; set; }
        public int mBranchId { get; set; }
        public string mTrxNo { get; set; }
        public int mTransactionBookId { get; set; }
        public DateTime mValidateByDate { get; set; }
        public string mValidateBy { get; set; }
        public string mPayeeInformationName { get; set; }
        public string mPayeeInformationReceivableTo { get; set; }
        public string mCompanyNamesIdName { get; set; }
        public string mBranchIdName { get; set; }
        public double mTaxRate { get; set; }
        public int mAtcCodeId { get; set; }
        public string mPreparedByDesignation { get; set; }
        public int mPostedById { get; set; }
        public string mPostedBy { get; set; }
        public string mPostedByDesignation { get; set; }
        public string mPostedByDateName { get; set; }
        public DateTime mPostedByDate { get; set; }
        public string mCheckedBy { get; set; }
        public string mCheckedByDesignation { get; set; }
        public string mApprovedBy { get; set; }
        public string mCheckedByDateName { get; set; }
        public DateTime mCheckedByDate { get; set; }
        public string mApprovedByDesignation { get; set; }
        public string mApprovedByDateName { get; set; }
        public DateTime mApprovedByDate { get; set; }
        public int mCurrencyId { get; set; }
        public double mCurrencyRate { get; set; }
        /// <summary>
        /// Header amounts are double, while AcknowledgementReceiptDetail amounts are decimal.
        /// Moving a value between them needs an explicit cast, and double sums can drift slightly:
        /// 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double mDebitAmount { get; set; }
        public double mCreditAmount { get; set; }
        public int mAccountsReceivableId { get; set; }
        public string mWacNo { get; set; }
        public double mGrossAmount { get; set; }
        public double mNetOfVat { get; set; }
        public double mVat { get; set; }
        public double mRetention { get; set; }
        public double mRecoupment { get; set; }
        public double mEwt { get; set; }
        /// <summary>
        /// mNetAmount is stored, not derived from mGrossAmount, mVat, mRetention, mRecoupment and
        /// mEwt, so it matches them only if the filler computes it.
        /// </summary>
        public double mNetAmount { get; set; }
    }


}
