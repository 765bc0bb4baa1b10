/*
 * Holds one collection receipt header as plain settable properties, with lines in a
 * CollectionReceiptsDetailCollection and attachments in an AttachedFilesCollection. Each of these
 * is paired with a second collection of the same type named for deleted entries. No property
 * computes or validates anything, so amounts, names and ids agree only when the filling code keeps
 * them in step. Shared sign-off, cancellation and printing fields are inherited from BusinessBase.
 */
using System;



namespace Vellaza.Solrenex.BusinessEntities
{
    public class CollectionReceipts
         : BusinessBase

    {
        #region Constructors

        public CollectionReceipts()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// Overrides the abstract id that BusinessBase requires; it is 0 on a new instance.
        /// </summary>
        public override int mId { get; set; }
        public string mNumber { get; set; }
        public DateTime mDate { get; set; }
        /// <summary>
        /// A single receivable id on the header, while each CollectionReceiptsDetail line carries
        /// its own mAccountsReceivableId. Nothing here keeps the two in agreement.
        /// </summary>
        public int mAccountsReceivableId { get; set; }
        public int mPaymentTypeId { get; set; }
        public int mBankId { get; set; }
        public DateTime mCheckDate { get; set; }
        public string mCheckNo { get; set; }
        public int mPreparedById { get; set; }
        public int mCheckedById { get; set; }
        public int mApprovedById { get; set; }
        public string mPaymentFor { get; set; }
        public bool mPost { get; set; }

        /// <summary>
        /// These display names are independent strings, so changing an id such as mCheckedById
        /// leaves mCheckedByName unchanged.
        /// </summary>
        public string mPreparedByName { get; set; }
        public string mCheckedByName { get; set; }
        public string mApprovedByName { get; set; }
        public string mCustomerName { get; set; }
        public string mAddress { get; set; }
        public string mTinNo { get; set; }
        public string mCrvNo { get; set; }

        /// <summary>
        /// All four child collections are null after construction, because the constructor assigns
        /// nothing. Create them before adding lines or files.
        /// </summary>
        public CollectionReceiptsDetailCollection mCollectionReceiptsDetailCollection { get; set; }
        public CollectionReceiptsDetailCollection mDeletedCollectionReceiptsDetailCollection { get; set; }
        /// <summary>
        /// Written with its full namespace because this file imports only System. It is the same
        /// attachment collection type that BudgetRequest uses.
        /// </summary>
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
        public int mCompanyId { get; set; }
        public bool mConfirm { get; set; }
        public int mPayeeInformation { get; set; }
        /// <summary>
        /// Unset DateTime fields such as mDateCreated and mDueDate hold DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime mDateCreated { get; set; }
        public DateTime mDeliveryDate { get; set; }
        public DateTime mDueDate { get; set; }
        public string mDrNo { get; set; }
        public string mSiNo { get; set; }
        public string mRrNo { get; set; }
        public string mPrNo { get; set; }
        public int mPayeeAccountId { get; set; }
        public int mEwtAccountId { get; set; }
        public double mEwtRate { get; set; }
        public int mDiscountId { get; set; }
        public int mVatableAccountId { get; set; }
        public bool mVatable { get; set; }
        public string mPreaparedBy { get; set; }
        public DateTime mPreaparedByDate { get; set; }
        public string mProductIdName { get; set; }
        public string mCrvTrxNo { get; set; }
        /// <summary>
        /// mCrvDate is a string, unlike the DateTime fields, so nothing here parses or checks it.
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
        /// <summary>
        /// mTaxRate and mEwtRate are doubles with no range check, so their scale depends on the
        /// filling code.
        /// </summary>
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
        /// Header amounts are double, while CollectionReceiptsDetail amounts are decimal, so moving
        /// values between them needs an explicit cast and may pick up double rounding.
        /// </summary>
        public double mDebitAmount { get; set; }
        public double mCreditAmount { get; set; }
        public string mWacNo { get; set; }
        public double mGrossAmount { get; set; }
        public double mNetOfVat { get; set; }
        public double mVat { get; set; }
        public double mRetention { get; set; }
        public double mRecoupment { get; set; }
        public double mEwt { get; set; }
        /// <summary>
        /// mNetAmount is stored, not derived from mGrossAmount, mVat, mRetention, mRecoupment and
        /// mEwt.
        /// </summary>
        public double mNetAmount { get; set; }

    }


}
