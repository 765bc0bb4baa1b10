using System;
using Vellaza.Pelnonix.Validation;
using System.Resources;

namespace Vellaza.Pelnonix.BusinessEntities
{
    /// <summary>
    /// Data Transfer Object (DTO) object that maps to the AccountsReceivable table.
    /// </summary>
    public class AccountsReceivable : BusinessBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public override int mId { get; set; }

        /// <summary>
        /// PayeeInformation
        /// </summary>
        public int mPayeeInformation { get; set; }

        /// <summary>
        /// DateCreated
        /// </summary>
        public DateTime mDateCreated { get; set; }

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
        /// PayeeInformationReceivableTo
        /// </summary>
        public string mPayeeInformationReceivableTo { get; set; }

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
        /// CrvTrxNo
        /// </summary>
        public string mCrvTrxNo { get; set; }

        /// <summary>
        /// AccountsReceivableProductDetailsCollection
        /// </summary>
        public AccountsReceivableProductDetailsCollection mAccountsReceivableProductDetailsCollection { get; set; }
        /// <summary>
        /// AccountsReceivableProductDetailsCollectionDeleted
        /// </summary>
        public AccountsReceivableProductDetailsCollection mAccountsReceivableProductDetailsCollectionDeleted { get; set; }

        /// <summary>
        /// AccountsReceivableDetailsCollection
        /// </summary>
        public AccountsReceivableDetailsCollection mAccountsReceivableDetailsCollection { get; set; }
        /// <summary>
        /// AccountsReceivableDetailsCollectionDeleted
        /// </summary>
        public AccountsReceivableDetailsCollection mAccountsReceivableDetailsCollectionDeleted { get; set; }

        /// <summary>
        /// AccountsReceivableSalesCollection
        /// </summary>
        public AccountsReceivableSalesCollection mAccountsReceivableSalesCollection { get; set; }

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
        /// SawtTransaction
        /// </summary>
        public bool mSawtTransaction { get; set; }

        /// <summary>
        /// SalesType
        /// </summary>
        public string mSalesType { get; set; }

    }
}
