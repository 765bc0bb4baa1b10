/*
 * Holds a sales debit memo's header values together with its lines and attached files, keeping
 * removed lines and files in collections of their own beside the current ones.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    /// <summary>
    /// Debit memo header whose lines refer to service invoices rather than goods.
    /// </summary>
    public class SalesDebitMemo : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mNumber { get; set; }
        public int mCustomerId { get; set; }
        public string mOptionButton { get; set; }
        public int mPreparedById { get; set; }
        public bool mPost { get; set; }

        /// <summary>
        /// Current lines; removed lines go to the deleted collection below instead.
        /// </summary>
        public SalesDebitMemoDetailCollection mSalesDebitMemoDetailCollection { get; set; }
        public SalesDebitMemoDetailCollection mDeletedSalesDebitMemoDetailCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
        public string mTinNo { get; set; }
        /// <summary>
        /// Names stored beside the ids they match, mPreparedById and mCustomerId.
        /// </summary>
        public string mPreparedByName { get; set; }
        public string mCustomerName { get; set; }
    }

}
