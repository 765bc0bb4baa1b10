/*
 * Represents a sales quotation. It holds number, date, optional expiry, customer, scope and
 * technology text, currency, preparer, status, email subject, notes and a post flag. Detail lines
 * and attached files are kept in active and deleted collections.
 */
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using System;
using System.ComponentModel.DataAnnotations;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesQuotation : BusinessBase
    {
        public override int mId { get; set; }
        public string mNumber { get; set; }
        public DateTime mDate { get; set; }
        /// <summary>
        /// mExpiryDate is not nullable, so mIsExpiryDate marks whether an expiry applies. When the
        /// flag is false the date still holds a value, DateTime.MinValue if unset.
        /// </summary>
        public DateTime mExpiryDate { get; set; }
        public bool mIsExpiryDate { get; set; }
        /// <summary>
        /// Rejects a customer id of 0, meaning none was picked.
        /// </summary>
        [Display(Name = "Customer")]
        [NotEqualTo(Message = "Please select customer", mValue = "0")]
        public int mCustomerId { get; set; }
        public string mScope { get; set; }
        public string mTechnologies { get; set; }
        /// <summary>
        /// Currency uses the same NotEqualTo rule as the customer, set against "0", prompting to
        /// select a currency.
        /// </summary>
        [Display(Name = "Currency")]
        [NotEqualTo(Message = "Please select currency", mValue = "0")]
        public int mCurrencyById { get; set; }
        public string mAmountsAre { get; set; }
        public int mPreparedById { get; set; }
        public bool mWithQuote { get; set; }
        public int mStatusById { get; set; }
        public string mSubjectForEmail { get; set; }
        public bool mPost { get; set; }
        public string mNotes { get; set; }
        public string mPreparedByName { get; set; }
        public string mCustomerName { get; set; }
        public string mStatusByName { get; set; }

        /// <summary>
        /// All four collections start null. AttachedFilesCollection resolves through the imported
        /// Vellaza.Pelnonix.BusinessEntities namespace.
        /// </summary>
        public SalesQuotationDetailCollection mSalesQuotationDetailCollection { get; set; }
        public SalesQuotationDetailCollection mDeletedSalesQuotationDetailCollection { get; set; }

        public AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
    }

}
