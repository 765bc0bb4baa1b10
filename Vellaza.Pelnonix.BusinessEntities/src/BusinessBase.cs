using System;
using System.Resources;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// The base class from which all domain-specific business classes derive.
    /// Supports validation messages.
    /// Note that it is recommended that at least one additional constructor 
    /// overload is added for the derived classes to accept any initial values.
    /// </summary>
    public abstract class BusinessBase : ValidationBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public abstract int mId { get; set; }
        /// <summary>
        /// ConcurrencyId
        /// </summary>
        public byte[] mConcurrencyId { get; set; }
        /// <summary>
        /// TrxNo
        /// </summary>
        public string mTrxNo { get; set; }
        /// <summary>
        /// UserFullName
        /// </summary>
        public string mUserFullName { get; set; }
        /// <summary>
        /// Remarks
        /// </summary>
        public string mRemarks { get; set; }
        /// <summary>
        /// Remarks2
        /// </summary>
        public string mRemarks2 { get; set; }
        /// <summary>
        /// Numbers of Display
        /// </summary>
        public int mPageSize { get; set; }
        /// <summary>
        /// Skip
        /// </summary>
        public int mSkip { get; set; }
        /// <summary>
        /// DateChanged
        /// </summary>
        public DateTime mDateChanged { get; set; }
        /// <summary>
        /// Disable
        /// </summary>
        public bool mDisable { get; set; }
        /// <summary>
        /// IncludeDisable
        /// </summary>
        public bool mIncludeDisable { get; set; }
        /// <summary>
        /// TabDelemiter
        /// </summary>
        public char mTabDelemiter { get; set; }
        /// <summary>
        /// FileName
        /// </summary>
        public string mFileName { get; set; }
        /// <summary>
        /// Select
        /// </summary>
        public bool mSelect { get; set; }
        /// <summary>
        /// FromWcfService
        /// </summary>
        public bool mFromWcfService { get; set; }

        /// <summary>
        /// StartDate
        /// </summary>
        public DateTime mStartDate { get; set; }
        /// <summary>
        /// EndDate
        /// </summary>
        public DateTime mEndDate { get; set; }

        /// <summary>
        /// DateCreated
        /// </summary>
        public DateTime mDateCreated { get; set; }

        /// <summary>
        /// PesoSign
        /// </summary>
        public string mPesoSign { get; set; }

        /// <summary>
        /// DebitAmount
        /// </summary>
        public double mDebitAmount { get; set; }

        /// <summary>
        /// CreditAmount
        /// </summary>
        public double mCreditAmount { get; set; }

        /// <summary>
        /// Balance
        /// </summary>
        public double mBalance { get; set; }

        /// <summary>
        /// ChartOfAccountId
        /// </summary>
        public int mChartOfAccountId { get; set; }

        /// <summary>
        /// NormalBalance
        /// </summary>
        public bool mNormalBalance { get; set; }

        /// <summary>
        /// NormalBalanceName
        /// </summary>
        public string mNormalBalanceName { get; set; }

        /// <summary>
        /// Amount
        /// </summary>
        public double mAmount { get; set; }

        /// <summary>
        /// AmountPhp
        /// </summary>
        public double mAmountPhp { get; set; }

        /// <summary>
        /// ChartOfAccountIdCode
        /// </summary>
        public string mChartOfAccountIdCode { get; set; }

        /// <summary>
        /// ChartOfAccountIdName
        /// </summary>
        public string mChartOfAccountIdName { get; set; }
        /// <summary>
        /// ChartOfAccountIdCodeName
        /// </summary>
        public string mChartOfAccountIdCodeName { get; set; }
        /// <summary>
        /// CompanyNamesId
        /// </summary>
        public int mCompanyNamesId { get; set; }

        /// <summary>
        /// BranchId
        /// </summary>
        public int mBranchId { get; set; }

        /// <summary>
        /// CompanyNamesIdName
        /// </summary>
        public string mCompanyNamesIdName { get; set; }

        /// <summary>
        /// BranchIdName
        /// </summary>
        public string mBranchIdName { get; set; }

        /// <summary>
        /// PreparedBy
        /// </summary>
        public string mPreparedBy { get; set; }

        /// <summary>
        /// PreparedByDate
        /// </summary>
        public DateTime mPreparedByDate { get; set; }

        /// <summary>
        /// ValidateBy
        /// </summary>
        public string mValidateBy { get; set; }

        /// <summary>
        /// ValidateByDate
        /// </summary>
        public DateTime mValidateByDate { get; set; }

        /// <summary>
        /// CancelledBy
        /// </summary>
        public string mCancelledBy { get; set; }

        /// <summary>
        /// CancelledDate
        /// </summary>
        public DateTime mCancelledDate { get; set; }

        /// <summary>
        /// CancelledRemarks
        /// </summary>
        public string mCancelledRemarks { get; set; }

        /// <summary>
        /// DetailsRemarks
        /// </summary>
        public string mDetailsRemarks { get; set; }

        /// <summary>
        /// PayeeInformation
        /// </summary>
        public int mPayeeInformation { get; set; }

        /// <summary>
        /// PayeeInformationName
        /// </summary>
        public string mPayeeInformationName { get; set; }

        /// <summary>
        /// PayeeInformationPayableTo
        /// </summary>
        public string mPayeeInformationPayableTo { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        public string mAddress { get; set; }

        /// <summary>
        /// Address2
        /// </summary>
        public string mAddress2 { get; set; }

        /// <summary>
        /// ContactNo
        /// </summary>
        public string mContactNo { get; set; }

        /// <summary>
        /// TinNo
        /// </summary>
        public string mTinNo { get; set; }

        /// <summary>
        /// RefId
        /// </summary>
        public int mRefId { get; set; }
        /// <summary>
        /// RefNo
        /// </summary>
        public string mRefNo { get; set; }
        /// <summary>
        /// DayAges
        /// </summary>
        public int mDayAges { get; set; }
        /// <summary>
        /// DeleteButton
        /// </summary>
        public string mDeleteButton { get; set; }
        /// <summary>
        /// TransactionBook
        /// </summary>
        public int mTransactionBookId { get; set; }
        /// <summary>
        /// TransactionBookName
        /// </summary>
        public string mTransactionBookIdName { get; set; }
        /// <summary>
        /// SortBy
        /// </summary>
        public double mSortBy { get; set; }
        /// <summary>
        /// LeftValue
        /// </summary>
        public bool mLeftValue { get; set; }
        /// <summary>
        /// GroupNo
        /// </summary>
        public int mGroupNo { get; set; }
        /// <summary>
        /// GroupName
        /// </summary>
        public string mGroupName { get; set; }
        /// <summary>
        /// TitleName
        /// </summary>
        public string mTitleName { get; set; }
        /// <summary>
        /// ClassificationName
        /// </summary>
        public string mClassificationName { get; set; }
        /// <summary>
        /// PaddingLeft
        /// </summary>
        public int mPaddingLeft { get; set; }
        /// <summary>
        /// PaymentTerms
        /// </summary>
        public string mPaymentTerms { get; set; }
        /// <summary>
        /// DaysOver
        /// </summary>
        public string maDaysOver { get; set; }
        /// <summary>
        /// AtcCodeId
        /// </summary>
        public int mAtcCodeId { get; set; }
        /// <summary>
        /// AtcCode
        /// </summary>
        public string mAtcCode { get; set; }
        /// <summary>
        /// AtcRemarks
        /// </summary>
        public string mAtcRemarks { get; set; }
        /// <summary>
        /// TaxRate
        /// </summary>
        public double mTaxRate { get; set; }
        /// <summary>
        /// AmountTax
        /// </summary>
        public double mAmountTax { get; set; }
        /// <summary>
        /// MonthYear
        /// </summary>
        public string mMonthYear { get; set; }
        /// <summary>
        /// StartDateName
        /// </summary>
        public string mStartDateName { get; set; }
        /// <summary>
        /// EndDateName
        /// </summary>
        public string mEndDateName { get; set; }

        /// <summary>
        /// FirstMonth
        /// </summary>
        public double mFirstMonth { get; set; }

        /// <summary>
        /// SecondMonth
        /// </summary>
        public double mSecondMonth { get; set; }

        /// <summary>
        /// ThirdMonth
        /// </summary>
        public double mThirdMonth { get; set; }

        /// <summary>
        /// ParentId
        /// </summary>
        public int mParentId { get; set; }
        /// <summary>
        /// ParentIdCode
        /// </summary>
        public string mParentIdCode { get; set; }
        /// <summary>
        /// ParentIdName
        /// </summary>
        public string mParentIdName { get; set; }
        /// <summary>
        /// PostedBy
        /// </summary>
        public string mPostedBy { get; set; }
        /// <summary>
        /// PostedByDate
        /// </summary>
        public DateTime mPostedByDate { get; set; }
        /// <summary>
        /// PostedByDesignation
        /// </summary>
        public string mPostedByDesignation { get; set; }
        /// <summary>
        /// PostedByDateName
        /// </summary>
        public string mPostedByDateName { get; set; }
        /// <summary>
        /// CheckedBy
        /// </summary>
        public string mCheckedBy { get; set; }
        /// <summary>
        /// CheckedByDate
        /// </summary>
        public DateTime mCheckedByDate { get; set; }
        /// <summary>
        /// CheckedByDateName
        /// </summary>
        public string mCheckedByDateName { get; set; }
        /// <summary>
        /// CheckedByDesignation
        /// </summary>
        public string mCheckedByDesignation { get; set; }
        /// <summary>
        /// ApprovedBy
        /// </summary>
        public string mApprovedBy { get; set; }
        /// <summary>
        /// ApprovedByDate
        /// </summary>
        public DateTime mApprovedByDate { get; set; }
        /// <summary>
        /// ApprovedByDateName
        /// </summary>
        public string mApprovedByDateName { get; set; }
        /// <summary>
        /// ApprovedByDesignation
        /// </summary>
        public string mApprovedByDesignation { get; set; }
        /// <summary>
        /// PreparedByDesignation
        /// </summary>
        public string mPreparedByDesignation { get; set; }
        /// <summary>   
        /// ApprovedButton
        /// </summary>
        public string mApprovedButton { get; set; }
        /// <summary>   
        /// CancelledButton
        /// </summary>
        public string mCancelledButton { get; set; }

        /// <summary>   
        /// CurrencyId
        /// </summary>
        public int mCurrencyId { get; set; }
        /// <summary>   
        /// CurrencyIdName
        /// </summary>
        public string mCurrencyIdName { get; set; }
        /// <summary>   
        /// CurrencyRate
        /// </summary>
        public double mCurrencyRate { get; set; }

        /// <summary>   
        /// OptionType
        /// </summary>
        public string mOptionType { get; set; }

        /// <summary>
        /// IsCancelled
        /// </summary>
        public bool mIsCancelled { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        public string mCode { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string mName { get; set; }

        /// <summary>
        /// CodeComplete
        /// </summary>
        public string mCodeComplete { get; set; }

        /// <summary>   
        /// Debit
        /// </summary>
        public double mDebit { get; set; }
        /// <summary>   
        /// Credit
        /// </summary>
        public double mCredit { get; set; }

        /// <summary>
        /// ResourceManager
        /// </summary>
        /// <value>
        /// The resource manager.
        /// </value>
        public static ResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Returns the validation message for a key. It tries the static ResourceManager on
        /// BusinessBase first and falls back to the default General resources. The property is
        /// static, so assigning it once changes the lookup for every entity type in the process and
        /// on every thread. None of the entity classes here override this method, so they all share
        /// the same lookup order. Neither call passes a culture, so both lookups use the calling
        /// thread's CurrentUICulture, which is ResourceManager.GetString's default.
        /// </summary>
        protected override string GetValidationMessage(string key)
        {
            // Each branch below assigns this before it is read, so it needs no initial value.
            string result;
            // The static property is null until application code assigns it. That is not an error
            // here; it only means the default resources are used.
            if (ResourceManager != null)
            {
                // GetString returns null when the key is absent from this manager's resources. The
                // empty check below treats that the same as having no manager.
                result = ResourceManager.GetString(key);
            }
            else
            {
                // Empty rather than null, but the check below treats both alike, so the default
                // resources are consulted next either way.
                result = string.Empty;
            }
            // An empty string counts as missing, so the custom resources cannot replace a default
            // message with an empty one. Example: a key stored in the custom resources with value
            // "" returns the General text instead.
            if (string.IsNullOrEmpty(result))
            {
                // Fallback lookup in the default General resources, separate from the static
                // property above and never affected by it. If the key is missing here too,
                // GetString yields null and callers receive that null. Code that formats or
                // displays the message must allow for it.
                result = Localization.General.ResourceManager.GetString(key);
            }
            // In order, this is a non-empty custom message, otherwise the General message,
            // otherwise null.
            return result;
        }
    }
}
