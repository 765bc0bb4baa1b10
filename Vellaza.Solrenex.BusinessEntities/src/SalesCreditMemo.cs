/*
 * Represents a sales credit memo against one sales invoice. It holds date, number, receiver and
 * checker, a post flag and customer, with detail lines and attached files.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class SalesCreditMemo : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mNumber { get; set; }
        public int mSalesInvoiceId { get; set; }
        public int mReceivedById { get; set; }
        public int mCheckedById { get; set; }
        public bool mPost { get; set; }

        public int mCustomerId { get; set; }
        public string mCustomerName { get; set; }
        public string mSalesInvoiceNumber { get; set; }
        public string mReceivedByName { get; set; }
        public string mCheckedByName { get; set; }
        /// <summary>
        /// The active and deleted line collections and the active and deleted attachment
        /// collections are four separate properties that stay null until assigned.
        /// </summary>
        public SalesCreditMemoDetailCollection mSalesCreditMemoDetailCollection { get; set; }
        public SalesCreditMemoDetailCollection mDeletedSalesCreditMemoDetailCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
    }

}
