using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AccountsPayable table.
    /// </summary>
    public class AccountsPayable : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// DeliveryDate
        /// </summary>
        public DateTime mDeliveryDate { get; set; }

        /// <summary>
        /// DueDate
        /// </summary>
        public DateTime mDueDate { get; set; }

        /// <summary>
        /// DrNo
        /// </summary>
        public string mDrNo { get; set; }

        /// <summary>
        /// SiNo
        /// </summary>
        public string mSiNo { get; set; }

        /// <summary>
        /// RrNo
        /// </summary>
        public string mRrNo { get; set; }

        /// <summary>
        /// PrNo
        /// </summary>
        public string mPrNo { get; set; }

        /// <summary>
        /// PayeeAccountId
        /// </summary>
        public int mPayeeAccountId { get; set; }

        /// <summary>
        /// EwtAccountId
        /// </summary>
        public int mEwtAccountId { get; set; }

        /// <summary>
        /// EwtRate
        /// </summary>
        public double mEwtRate { get; set; }

        /// <summary>
        /// DiscountId
        /// </summary>
        public int mDiscountId { get; set; }

        /// <summary>
        /// VatableAccountId
        /// </summary>
        public int mVatableAccountId { get; set; }

        /// <summary>
        /// Vatable
        /// </summary>
        public bool mVatable { get; set; }

        /// <summary>
        /// PreaparedBy
        /// </summary>
        public string mPreaparedBy { get; set; }

        /// <summary>
        /// PreaparedByDate
        /// </summary>
        public DateTime mPreaparedByDate { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        public double mQuantity { get; set; }

        /// <summary>
        /// UnitPrice
        /// </summary>
        public double mUnitPrice { get; set; }

        /// <summary>
        /// Discount
        /// </summary>
        public double mDiscount { get; set; }

        /// <summary>
        /// DiscountAmount
        /// </summary>
        public double mDiscountAmount { get; set; }

        /// <summary>
        /// TotalAmount
        /// </summary>
        public double mTotalAmount { get; set; }

        /// <summary>
        /// ProductIdName
        /// </summary>
        public string mProductIdName { get; set; }

        /// <summary>
        /// AccountsPayableProductDetailsCollection
        /// </summary>
        public AccountsPayableProductDetailsCollection mAccountsPayableProductDetailsCollection { get; set; }
        /// <summary>
        /// AccountsPayableProductDetailsCollectionDeleted
        /// </summary>
        public AccountsPayableProductDetailsCollection mAccountsPayableProductDetailsCollectionDeleted { get; set; }
        /// <summary>
        /// PvTrxNo
        /// </summary>
        public string mPvTrxNo { get; set; }

        /// <summary>
        /// AccountsPayableReceivingCollection
        /// </summary>
        public AccountsPayableReceivingCollection mAccountsPayableReceivingCollection { get; set; }
        /// <summary>
        /// AccountsPayableReceivingCollectionDeleted
        /// </summary>
        public AccountsPayableReceivingCollection mAccountsPayableReceivingCollectionDeleted { get; set; }

        /// <summary>
        /// AccountsPayableDetailsCollection
        /// </summary>
        public AccountsPayableDetailsCollection mAccountsPayableDetailsCollection { get; set; }
        /// <summary>
        /// AccountsPayableDetailsCollectionDeleted
        /// </summary>
        public AccountsPayableDetailsCollection mAccountsPayableDetailsCollectionDeleted { get; set; }

        /// <summary>
        /// AccountsPayableReversingEntriesCollection
        /// </summary>
        public AccountsPayableReversingEntriesCollection mAccountsPayableReversingEntriesCollection { get; set; }
        /// <summary>
        /// AccountsPayableReversingEntriesCollectionDeleted
        /// </summary>
        public AccountsPayableReversingEntriesCollection mAccountsPayableReversingEntriesCollectionDeleted { get; set; }
        /// <summary>
        /// NotDueYet
        /// </summary>
        public double mNotDueYet { get; set; }

        /// <summary>
        /// OneThirtyDays
        /// </summary>
        public double mOneThirtyDays { get; set; }

        /// <summary>
        /// ThirtyoneSixtyDays
        /// </summary>
        public double mThirtyoneSixtyDays { get; set; }

        /// <summary>
        /// SixtyoneNinetyDays
        /// </summary>
        public double mSixtyoneNinetyDays { get; set; }

        /// <summary>
        /// NinetyoneOnetwentyDays
        /// </summary>
        public double mNinetyoneOnetwentyDays { get; set; }

        /// <summary>
        /// AboveOnetwentyDays
        /// </summary>
        public double mAboveOnetwentyDays { get; set; }

        /// <summary>
        /// PurchasesType
        /// </summary>
        public string mPurchasesType { get; set; }

        /// <summary>
        /// PostingType
        /// </summary>
        public string mPostingType { get; set; }

        /// <summary>
        /// ReversingEntries
        /// </summary>
        public bool mReversingEntries { get; set; }
        
        /// <summary>
        /// Leaves every collection null, both the live ones and their same-typed Deleted twins, so
        /// each must be assigned before rows are added or enumerated. DateTime members start at
        /// DateTime.MinValue and numbers start at 0. mPreaparedBy and mPreaparedByDate are separate
        /// from the base mPreparedBy and mPreparedByDate, and setting one pair never sets the
        /// other. Amounts, rates and the six aging buckets are double, so sums are not exact: 0.1 +
        /// 0.2 gives 0.30000000000000004. Totals should be rounded before they are compared or
        /// shown. mDiscount here is a double amount, while mDiscountId is a separate int. The
        /// quantity, price, amount and product name fields repeat those on
        /// AccountsPayableProductDetails, and nothing in this class keeps the two in step.
        /// </summary>
        public AccountsPayable() { }
    }
}
