/*
 * Holds a quotation header: number, date, transaction number, product, the preparer, checker and
 * approver, and the mPost flag. Each of the three people is an id paired with a display name.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// Header of a supplier quotation; its lines are QuotationDetail rows.
    /// </summary>
    public class Quotation : BusinessBase
    {
        public override int mId { get; set; }
        public int mNumber { get; set; }
        public DateTime mDate { get; set; }
        public string mTransactionNo { get; set; }
        public int mProductId { get; set; }
        public string mProductName { get; set; }
        public int mPreparedById { get; set; }
        public string mPreparedByName { get; set; }
        public int mCheckedById { get; set; }
        public string mCheckedByName { get; set; }
        public int mApprovedById { get; set; }
        public string mApprovedByName { get; set; }
        /// <summary>
        /// A plain flag; nothing in this class ties it to the sign-off fields.
        /// </summary>
        public bool mPost { get; set; }
        public QuotationDetailCollection mQuotationDetailCollection { get; set; }
        /// <summary>
        /// Kept apart from mQuotationDetailCollection. Both are null until assigned, because
        /// nothing here creates them.
        /// </summary>
        public QuotationDetailCollection mDeletedQuotationDetailCollection { get; set; }
    }
}
