/*
 * Represents a return of goods to a supplier. It holds date, number, reason, post flag, supplier,
 * preparer and checker, and links to receiving, purchase order and debit memo. It also carries its
 * detail lines, shipping labels and attached files.
 */
using System;

namespace Vellaza.Solrenex.BusinessEntities
{
    public class ReturnToSupplier : BusinessBase
    {
        public override int mId { get; set; }
        public DateTime mDate { get; set; }
        public string mNumber { get; set; }
        public int mReceivingById { get; set; }
        public DateTime mPurchaseOrderDate { get; set; }
        public int mDebitMemoId { get; set; }
        public string mReason { get; set; }
        public bool mPost { get; set; }
        public int mSupplierId { get; set; }
        public string mSupplierName { get; set; }
        public int mPreparedById { get; set; }
        public string mPreparedByName { get; set; }
        public int mCheckedById { get; set; }
        public string mCheckedByName { get; set; }
        public int mReceivedId { get; set; }
        public string mPurchaseOrderNo { get; set; }
        /// <summary>
        /// All five collections start null because none has an initializer. Active and deleted
        /// lines, and active and deleted attachments, are kept in separate collections of the same
        /// type; this class does nothing to move an item between them.
        /// </summary>
        public ReturnToSupplierDetailCollection mReturnToSupplierDetailCollection { get; set; }
        public ReturnToSupplierDetailCollection mDeletedReturnToSupplierDetailCollection { get; set; }
        public ReturnToSupplierShippingLabelCollection mReturnToSupplierShippingLabelCollection { get; set; }
        /// <summary>
        /// The attachment collections are written with their full Vellaza.Pelnonix.BusinessEntities
        /// namespace because this file does not import it.
        /// </summary>
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mAttachedFilesCollection { get; set; }
        public Vellaza.Pelnonix.BusinessEntities.AttachedFilesCollection mDeletedAttachedFilesCollection { get; set; }
    }

}
