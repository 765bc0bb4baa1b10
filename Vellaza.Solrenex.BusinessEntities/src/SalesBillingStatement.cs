/*
 * Represents a sales billing statement built on a delivery receipt. It holds date, number, terms
 * and signers; VAT, CWT and exemption settings; a discount; payment, shipping and currency
 * choices; and customer details. It also carries the approver's signature as raw bytes and its
 * detail lines.
 */
using Vellaza.Pelnonix.BusinessEntities;
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesBillingStatement : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mNumber { get; set; }
        public string mPaymentTerms { get; set; }
        public int mDeliveryReceiptsId { get; set; }
        public int mPreparedById { get; set; }
        public int mApprovedById { get; set; }
        public int mCheckedById { get; set; }

        /// <summary>
        /// Each tax switch pairs a bool with an int rate, so rates hold whole numbers only and a
        /// fractional rate such as 12.5 cannot be stored.
        /// </summary>
        public bool mVatInclusive { get; set; }
        public bool mIsCwt { get; set; }
        public int mCwtValue { get; set; }
        public bool mIsVat { get; set; }
        public int mVatValue { get; set; }
        public bool mIsExempt { get; set; }
        /// <summary>
        /// The discount is split into a text type and a decimal value. How the type governs the
        /// value is left to the code that reads them.
        /// </summary>
        public string mDiscountType { get; set; }
        public decimal mDiscountValue { get; set; }
        public bool mPost { get; set; }
        public int mModeOfPaymentId { get; set; }
        public int mShippingMethodId { get; set; }
        public int mCurrencyId { get; set; }
        public string mPreparedByName { get; set; }
        public string mCheckedByName { get; set; }
        public string mApprovedByName { get; set; }
        public string mDRNo { get; set; }
        public string mCustomerName { get; set; }
        public string mCustomerAddress { get; set; }
        public string mCustomerTin { get; set; }
        public string mCustomerTelNo { get; set; }
        public string mShippingMethodName { get; set; }
        /// <summary>
        /// The signature bytes are null when none is loaded, so readers must check before
        /// rendering.
        /// </summary>
        public byte[] mApprovedSignature { get; set; }
        public SalesBillingStatementDetailCollection mSalesBillingStatementDetailCollection { get; set; }
        public SalesBillingStatementDetailCollection mDeletedSalesBillingStatementDetailCollection { get; set; }
    }

}
