/*
 * Builds the update audit for a delivery receipt by comparing the edited DeliveryReceipts with its
 * earlier copy. It adds one entry per differing field, with the column name and both values as
 * text. LoadCommonData stamps each entry with the user, the delivery_receipts table, the row id
 * and the Update action. Two of the checks also save notifications through NotificationLogsDB as
 * they run: one when the approver becomes a positive id and one when the checker does. A single
 * call can therefore write up to two notices, even if its collection is later discarded.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    public class DeliveryReceiptsAudit
    {
        /// <summary>
        /// Fourteen fields are compared in a fixed order, and the entries follow that order. An
        /// edit that changes nothing returns an empty collection. Example: when only remarks and
        /// post change, remarks comes first, then post.
        /// </summary>
        public static AuditCollection Audit(DeliveryReceipts deliveryreceipts, DeliveryReceipts deliveryreceiptsOld)
        {
            AuditCollection collection = new AuditCollection();
            // This starting instance is never added; every branch replaces it before use.
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            
            if (deliveryreceipts.mDate != deliveryreceiptsOld.mDate)
            {
                // Each changed field gets a new instance, so the values of one entry cannot leak
                // into another.
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "date";
                // Dates are stored as text via ToString, so the audit keeps their printed form.
                audit.mOldValue = deliveryreceiptsOld.mDate.ToString();
                audit.mNewValue = deliveryreceipts.mDate.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mDateReceived != deliveryreceiptsOld.mDateReceived)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "date_received";
                audit.mOldValue = deliveryreceiptsOld.mDateReceived.ToString();
                audit.mNewValue = deliveryreceipts.mDateReceived.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mNumber != deliveryreceiptsOld.mNumber)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "number";
                audit.mOldValue = deliveryreceiptsOld.mNumber.ToString();
                audit.mNewValue = deliveryreceipts.mNumber.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mCustomerPoId != deliveryreceiptsOld.mCustomerPoId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                // A switch to another purchase order is recorded by id only.
                audit.mField = "customer_po_id";
                audit.mOldValue = deliveryreceiptsOld.mCustomerPoId.ToString();
                audit.mNewValue = deliveryreceipts.mCustomerPoId.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mCustomerId != deliveryreceiptsOld.mCustomerId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "customer_id";
                audit.mOldValue = deliveryreceiptsOld.mCustomerId.ToString();
                audit.mNewValue = deliveryreceipts.mCustomerId.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mSONo != deliveryreceiptsOld.mSONo)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "so_no";
                audit.mOldValue = deliveryreceiptsOld.mSONo.ToString();
                audit.mNewValue = deliveryreceipts.mSONo.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mDeliveredById != deliveryreceiptsOld.mDeliveredById)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "delivered_by_id";
                audit.mOldValue = deliveryreceiptsOld.mDeliveredById.ToString();
                audit.mNewValue = deliveryreceipts.mDeliveredById.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mPreparedById != deliveryreceiptsOld.mPreparedById)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "prepared_by_id";
                audit.mOldValue = deliveryreceiptsOld.mPreparedById.ToString();
                audit.mNewValue = deliveryreceipts.mPreparedById.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mApprovedById != deliveryreceiptsOld.mApprovedById)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "approved_by_id";
                audit.mOldValue = deliveryreceiptsOld.mApprovedById.ToString();
                audit.mNewValue = deliveryreceipts.mApprovedById.ToString();
                collection.Add(audit);
                // A notice is sent only when the new approver id is positive; removing the
                // approver is audited without one. The message uses the old receipt number. A
                // receipt renumbered from 2001 to 2002 and approved in the same edit is announced
                // as 2001 followed by the approved text.
                if (deliveryreceipts.mApprovedById > 0)
                    NotificationLogsDB.SaveNotif(deliveryreceipts.mUserId, deliveryreceipts.mId, String.Format("{0} {1}", deliveryreceiptsOld.mNumber, NotificationLogsMessages.transaction_approved), Modules.DeliveryReceipts.ToString(), NotificationLogsMessages.transaction);
            }

            if (deliveryreceipts.mCheckedById != deliveryreceiptsOld.mCheckedById)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "checked_by_id";
                audit.mOldValue = deliveryreceiptsOld.mCheckedById.ToString();
                audit.mNewValue = deliveryreceipts.mCheckedById.ToString();
                collection.Add(audit);
                // The same rule applies to the checker. When the approver and the checker both
                // change to positive ids in one edit, two notices are saved, the approved one
                // first because its check runs earlier.
                if (deliveryreceipts.mCheckedById > 0)
                    NotificationLogsDB.SaveNotif(deliveryreceipts.mUserId, deliveryreceipts.mId, String.Format("{0} {1}", deliveryreceiptsOld.mNumber, NotificationLogsMessages.transaction_checked), Modules.DeliveryReceipts.ToString(), NotificationLogsMessages.transaction);
            }

            if (deliveryreceipts.mCustomerAddressesId != deliveryreceiptsOld.mCustomerAddressesId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                // A change of delivery address is recorded by the address id, not by the address
                // text.
                audit.mField = "customer_addresses_id";
                audit.mOldValue = deliveryreceiptsOld.mCustomerAddressesId.ToString();
                audit.mNewValue = deliveryreceipts.mCustomerAddressesId.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mRemarks != deliveryreceiptsOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "remarks";
                audit.mOldValue = deliveryreceiptsOld.mRemarks.ToString();
                audit.mNewValue = deliveryreceipts.mRemarks.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mPost != deliveryreceiptsOld.mPost)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "post";
                audit.mOldValue = deliveryreceiptsOld.mPost.ToString();
                audit.mNewValue = deliveryreceipts.mPost.ToString();
                collection.Add(audit);
            }

            if (deliveryreceipts.mCategoryType != deliveryreceiptsOld.mCategoryType)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, deliveryreceipts);
                audit.mField = "category_type";
                audit.mOldValue = deliveryreceiptsOld.mCategoryType.ToString();
                audit.mNewValue = deliveryreceipts.mCategoryType.ToString();
                collection.Add(audit);
            }

            return collection;
        }

        /// <summary>
        /// Fills the columns shared by every entry, reading only the new object. It is called once
        /// per changed field on a fresh Audit, so all entries from one call carry the same user and
        /// row.
        /// </summary>
        static void LoadCommonData(ref BusinessEntities.Audit audit, DeliveryReceipts deliveryreceipts)
        {
            audit.mUserId = deliveryreceipts.mUserId;
            audit.mUserFullName = deliveryreceipts.mUserFullName;
            // The table enum is narrowed to short to fit the audit's table column, which pairs
            // with mRowId to find the receipt.
            audit.mTableId = (short)BusinessEntities.Tables.delivery_receipts;
            audit.mRowId = deliveryreceipts.mId;
            // The action is always Update, because this class only compares two versions of an
            // existing receipt.
            audit.mActionId = (byte)Actions.Update;
        }

    }
}
