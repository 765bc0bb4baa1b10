/*
 * Represents a sales invoice built on a delivery receipt. It holds dates, number, signers and a
 * post flag; VAT, CWT and exemption settings; a discount; customer and company ids; order,
 * delivery, billing, CR and AR references; a stored total; and its detail lines.
 */
using Vellaza.Pelnonix.BusinessEntities;
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesInvoice : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        /// <summary>
        /// mDate and mDateReceived are not nullable, so an unset date reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime mDateReceived { get; set; }
        public string mNumber { get; set; }
        public int mDeliveryReceiptsId { get; set; }
        public int mPreparedById { get; set; }
        public int mApprovedById { get; set; }
        public int mNotedById { get; set; }
        public int mCreditmemoById { get; set; }
        public bool mPost { get; set; }
        public bool mVatOnPrices { get; set; }
        public bool mBrowseAR { get; set; }
        public bool mCWT { get; set; }
        /// <summary>
        /// CWT and VAT rates are int, so only whole rates fit, while the discount value is decimal.
        /// </summary>
        public int mCWTValue { get; set; }
        public bool mVAT { get; set; }
        public int mVATValue { get; set; }
        public bool mIsExempt { get; set; }
        public string mDiscount { get; set; }
        public decimal mDiscountValue { get; set; }
        public string mBrowseRefTable { get; set; }

        public int mCompanyNamesId { get; set; }
        public int mCustomerId { get; set; }
        public string mPONo { get; set; }
        public string mDRNo { get; set; }
        public string mCustomerName { get; set; }
        public string mCustomerAddress { get; set; }
        public string mCustomerTin { get; set; }
        public string mCustomerTelNo { get; set; }
        public string mPreparedByName { get; set; }
        public string mApprovedByName { get; set; }
        public string mNotedByName { get; set; }
        public string mCategoryType { get; set; }
        public string mBillingStatementNo { get; set; }
        public string mCrNo { get; set; }
        public string mArNo { get; set; }
        /// <summary>
        /// mTotalAmount is stored, not summed from the detail lines. It matches them only if the
        /// code that fills the invoice keeps it current.
        /// </summary>
        public decimal mTotalAmount { get; set; }

        public SalesInvoiceDetailCollection mSalesInvoiceDetailCollection { get; set; }
        public SalesInvoiceDetailCollection mDeletedSalesInvoiceDetailCollection { get; set; }
    }

}
