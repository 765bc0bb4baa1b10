/*
 * Builds the audit trail for an edit to a receiving record by comparing the edited record with its
 * stored copy. It makes one record per changed field across thirteen checks in fixed order, and
 * LoadCommonData stamps each one with the user, the table, the row and the edit action. Unlike a
 * plain comparison, it also has side effects. When the checker or approver id changes to a
 * positive value, a notification is saved through NotificationLogsDB right then, before the
 * collection is returned.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class ReceivingAudit
    {
        /// <summary>
        /// The first argument is the edited record and the second is the stored copy. If nothing
        /// differs, the result is an empty collection. Calling this twice for the same pair saves
        /// the same notifications twice, because notification saving happens inside the comparison.
        /// </summary>
        public static AuditCollection Audit(Receiving receiving, Receiving receivingOld)
        {
            AuditCollection _auditCollection = new AuditCollection();
            Vellaza.Solrenex.BusinessEntities.Audit _audit = new Vellaza.Solrenex.BusinessEntities.Audit();

            if (receiving.mDrNo != receivingOld.mDrNo)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "dr_no";
                _audit.mOldValue = receivingOld.mDrNo.ToString();
                _audit.mNewValue = receiving.mDrNo.ToString();

                _auditCollection.Add(_audit);
            }

            if (receiving.mInvoiceNo != receivingOld.mInvoiceNo)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "invoice_no";
                _audit.mOldValue = receivingOld.mInvoiceNo.ToString();
                _audit.mNewValue = receiving.mInvoiceNo.ToString();

                _auditCollection.Add(_audit);
            }

            if (receiving.mIedNo != receivingOld.mIedNo)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "ied_no";
                _audit.mOldValue = receivingOld.mIedNo.ToString();
                _audit.mNewValue = receiving.mIedNo.ToString();

                _auditCollection.Add(_audit);
            }

            if (receiving.mPreparedById != receivingOld.mPreparedById)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "prepared_by_id";
                _audit.mOldValue = receivingOld.mPreparedById.ToString();
                _audit.mNewValue = receiving.mPreparedById.ToString();

                _auditCollection.Add(_audit);
            }

            if (receiving.mCheckedById != receivingOld.mCheckedById)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "checked_by_id";
                _audit.mOldValue = receivingOld.mCheckedById.ToString();
                _audit.mNewValue = receiving.mCheckedById.ToString();

                _auditCollection.Add(_audit);

                // A notification is sent only when the new checker id is above zero. For example,
                // a change from 0 to 7 records the change and notifies. A change from 7 to 0
                // records the change but does not notify. The message starts with the old record's
                // number and is filed under the user and row id of the edited record.
                if (receiving.mCheckedById > 0)
                    Vellaza.Solrenex.Dal.NotificationLogsDB
                        .SaveNotif(receiving.mUserId
                                   , receiving.mId
                        , String.Format("{0} {1}", receivingOld.mNumber, NotificationLogsMessages.transaction_checked)
                                       , Modules.Receiving.ToString()
                                       , NotificationLogsMessages.transaction
                        );
            }

            if (receiving.mApprovedById != receivingOld.mApprovedById)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "approved_by_id";
                _audit.mOldValue = receivingOld.mApprovedById.ToString();
                _audit.mNewValue = receiving.mApprovedById.ToString();

                _auditCollection.Add(_audit);

                // Approval follows the same rule as checking. A change to a positive approver id
                // both records the change and saves an approval notification, while clearing it to
                // zero or below only records it.
                if (receiving.mApprovedById > 0)
                    Vellaza.Solrenex.Dal.NotificationLogsDB
                        .SaveNotif(receiving.mUserId
                                   , receiving.mId
                        , String.Format("{0} {1}", receivingOld.mNumber, NotificationLogsMessages.transaction_approved)
                                       , Modules.Receiving.ToString()
                                       , NotificationLogsMessages.transaction
                        );
            }

            // Posting is recorded like the other fields but sends no notification, unlike checking
            // and approval above.
            if (receiving.mPostedById != receivingOld.mPostedById)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "posted_by_id";
                _audit.mOldValue = receivingOld.mPostedById.ToString();
                _audit.mNewValue = receiving.mPostedById.ToString();

                _auditCollection.Add(_audit);
            }

            if (receiving.mPost != receivingOld.mPost)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "post";
                _audit.mOldValue = receivingOld.mPost.ToString();
                _audit.mNewValue = receiving.mPost.ToString();

                _auditCollection.Add(_audit);
            }

            if (receiving.mRemarks != receivingOld.mRemarks)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "remarks";
                _audit.mOldValue = receivingOld.mRemarks.ToString();
                _audit.mNewValue = receiving.mRemarks.ToString();

                _auditCollection.Add(_audit);
            }
            if (receiving.mOtherStatus != receivingOld.mOtherStatus)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                // The key is "others_status" although the member is mOtherStatus. Readers of the
                // trail must use the key as written.
                _audit.mField = "others_status";
                _audit.mOldValue = receivingOld.mOtherStatus.ToString();
                _audit.mNewValue = receiving.mOtherStatus.ToString();

                _auditCollection.Add(_audit);
            }
            if (receiving.mSupplierId != receivingOld.mSupplierId)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "supplier_id";
                _audit.mOldValue = receivingOld.mSupplierId.ToString();
                _audit.mNewValue = receiving.mSupplierId.ToString();

                _auditCollection.Add(_audit);
            }

            if (receiving.mCompanyNamesId != receivingOld.mCompanyNamesId)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "company_names_id";
                _audit.mOldValue = receivingOld.mCompanyNamesId.ToString();
                _audit.mNewValue = receiving.mCompanyNamesId.ToString();

                _auditCollection.Add(_audit);
            }

            // The reprint flag is recorded as a field change like any other, using the text
            // ToString gives for its type.
            if (receiving.mIsReprinted != receivingOld.mIsReprinted)
            {
                _audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref _audit, receiving);
                _audit.mField = "is_reprinted";
                _audit.mOldValue = receivingOld.mIsReprinted.ToString();
                _audit.mNewValue = receiving.mIsReprinted.ToString();

                _auditCollection.Add(_audit);
            }

            // Records appear in check order. Any notifications have already been saved by the time
            // the collection is returned, even if the caller then discards it.
            return _auditCollection;
        }
        
        /// <summary>
        /// Stamps each record with the editing user and the row id from the edited receiving,
        /// marked as an edit. The table id comes from Tables, as noted below.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Solrenex.BusinessEntities.Audit audit, Receiving receiving)
        {
            audit.mUserId = receiving.mUserId; 
            audit.mUserFullName = receiving.mUserFullName;
            // This table id comes from Tables and is not derived from the module enum, so a
            // change to the module enum does not change it.
            audit.mTableId = (short)Tables.syBa_Receiving;
            audit.mRowId = receiving.mId;
            audit.mActionId = (byte)Actions.Edit; 
        }
    }
}
