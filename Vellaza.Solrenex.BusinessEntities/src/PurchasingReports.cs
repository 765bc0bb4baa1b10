/*
 * Flattens purchasing data into one row type for reports. It carries document name, number, date
 * and terms; line description, quantity, price and amount; request, order and receiving numbers
 * and quantities; and supplier code, tax, address and contact fields. Fields a row does not fill
 * keep their defaults: null strings, zero numbers, false flags and DateTime.MinValue dates.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class PurchasingReports : BusinessBase
    {
        public override int mId { get; set; }
        public string mName { get; set; }
        public string mNumber { get; set; }
        public DateTime mDate { get; set; }
        public string mPaymentTerms { get; set; }

        public string mDescription { get; set; }
        public decimal mQty { get; set; }
        public decimal mPrice { get; set; }
        public string mCurrency { get; set; }
        public decimal mAmount { get; set; }
        public string mProjectByName { get; set; }
        public string mPRNumber { get; set; }
        public string mUnit { get; set; }
        public string mPONumber { get; set; }
        public string mSupplier { get; set; }
        public decimal mPOQty { get; set; }
        public string mRRNumber { get; set; }
        /// <summary>
        /// Unlike mDate, the receiving date is held as text, so it is shown in whatever format it
        /// was supplied and cannot be compared as a date here.
        /// </summary>
        public string mRRDate { get; set; }
        public decimal mRRQty { get; set; }
        public string mCode { get; set; }
        public string mTin { get; set; }
        public string mAddress { get; set; }
        public string mContactNo { get; set; }
        public string mEmailAddress { get; set; }
        public bool mIsVatRegister { get; set; }
        public string mAtcCode { get; set; }

        public string mStatus { get; set; }
        public string mInvoiceNo { get; set; }
        public string mReceivedByName { get; set; }
        public DateTime mGoodThruDate { get; set; }
        public string mSupplierCode { get; set; }

    }
}
