/*
 * Builds the field-by-field change log for a canvass update and, as a side effect, saves user
 * notifications when the approver or checker is set. Audit compares the new and old objects over
 * fifteen fields in a fixed order. Each change is stamped through LoadCommonData with the user,
 * the canvass table, the row id and the Updated action. Unlike the other branches, the
 * approved_by_id and checked_by_id branches call NotificationLogsDB.SaveNotif at once, so calling
 * Audit twice for the same update saves those notifications twice. The returned collection itself
 * is not saved here.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CanvassAudit
    {
        #region public methods
        /// <summary>
        /// Both objects must be non-null. canvass.mCanvassDetailCollection is also enumerated when
        /// the approver changes to a positive id. An update that changes none of the fifteen fields
        /// returns an empty collection and saves no notification.
        /// </summary>
        public static AuditCollection Audit(Canvass canvass, 
                                            Canvass canvassOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (canvass.mDatePrepared != canvassOld.mDatePrepared)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "date_prepared";
                audit.mOldValue = canvassOld.mDatePrepared.ToString();
                audit.mNewValue = canvass.mDatePrepared.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mDateNeeded != canvassOld.mDateNeeded)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "date_needed";
                audit.mOldValue = canvassOld.mDateNeeded.ToString();
                audit.mNewValue = canvass.mDateNeeded.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mDepartmentId != canvassOld.mDepartmentId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "department_id";
                audit.mOldValue = canvassOld.mDepartmentId.ToString();
                audit.mNewValue = canvass.mDepartmentId.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mWarehouseId != canvassOld.mWarehouseId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                // This change is logged under the name "warehouse_by_id", so anything reading the
                // log for this field must match that name.
                audit.mField = "warehouse_by_id";
                audit.mOldValue = canvassOld.mWarehouseId.ToString();
                audit.mNewValue = canvass.mWarehouseId.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mRequestedById != canvassOld.mRequestedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "requested_by_id";
                audit.mOldValue = canvassOld.mRequestedById.ToString();
                audit.mNewValue = canvass.mRequestedById.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mPreparedById != canvassOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "prepared_by_id";
                audit.mOldValue = canvassOld.mPreparedById.ToString();
                audit.mNewValue = canvass.mPreparedById.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mApprovedById != canvassOld.mApprovedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "approved_by_id";
                audit.mOldValue = canvassOld.mApprovedById.ToString();
                audit.mNewValue = canvass.mApprovedById.ToString();
                auditCollection.Add(audit);

                // Only a positive new approver id counts as an approval. Changing it to 0 or below
                // still adds the audit entry but saves no notification.
                if (canvass.mApprovedById > 0)
                {
                    int itemcnt = 0;
                    // The approval message starts with the old object's mNumber, while the item
                    // message below uses the new object's. The two differ only if mNumber itself
                    // changed in this update, and mNumber is not one of the audited fields.
                    NotificationLogsDB.SaveNotif(canvass.mUserId, canvass.mId, string.Format("{0} {1}", canvassOld.mNumber,
                        NotificationLogsMessages.transaction_approved), Modules.Canvass.ToString(), NotificationLogsMessages.transaction);

                    // Counts the detail lines one by one and uses only the count. For example,
                    // with three details the second notification reads the canvass number, then "
                    // - 3 ", then the new-item message.
                    foreach (CanvassDetail detail in canvass.mCanvassDetailCollection)
                    {
                        itemcnt += 1;
                    }

                    // With an empty detail collection, only the approval notification is saved.
                    if (itemcnt > 0)
                    {
                        NotificationLogsDB.SaveNotif(canvass.mUserId, canvass.mId, string.Format("{0} - {1} {2}", canvass.mNumber,
                            itemcnt, NotificationLogsMessages.transaction_new_item_for_register), Modules.Canvass.ToString(), NotificationLogsMessages.transaction);
                    }
                }
            }

            if (canvass.mCheckedById != canvassOld.mCheckedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "checked_by_id";
                audit.mOldValue = canvassOld.mCheckedById.ToString();
                audit.mNewValue = canvass.mCheckedById.ToString();
                auditCollection.Add(audit);

                // As with approval, only a positive new checker id saves the checked notification,
                // and its text also starts with the old object's mNumber.
                if (canvass.mCheckedById > 0)
                    NotificationLogsDB.SaveNotif(canvass.mUserId, canvass.mId, string.Format("{0} {1}", canvassOld.mNumber,
                        NotificationLogsMessages.transaction_checked), Modules.Canvass.ToString(), NotificationLogsMessages.transaction);
            }

            if (canvass.mPost != canvassOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "post";
                audit.mOldValue = canvassOld.mPost.ToString();
                audit.mNewValue = canvass.mPost.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mProjectId != canvassOld.mProjectId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "project_id";
                audit.mOldValue = canvassOld.mProjectId.ToString();
                audit.mNewValue = canvass.mProjectId.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mProjectPhaseId != canvassOld.mProjectPhaseId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "project_phase_id";
                audit.mOldValue = canvassOld.mProjectPhaseId.ToString();
                audit.mNewValue = canvass.mProjectPhaseId.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mProjectDescriptionId != canvassOld.mProjectDescriptionId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "project_description_id";
                audit.mOldValue = canvassOld.mProjectDescriptionId.ToString();
                audit.mNewValue = canvass.mProjectDescriptionId.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mStatus != canvassOld.mStatus)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "status";
                audit.mOldValue = canvassOld.mStatus.ToString();
                audit.mNewValue = canvass.mStatus.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mPaymentTerms != canvassOld.mPaymentTerms)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "payment_terms";
                audit.mOldValue = canvassOld.mPaymentTerms.ToString();
                audit.mNewValue = canvass.mPaymentTerms.ToString();
                auditCollection.Add(audit);
            }

            if (canvass.mPurchaseRequestId != canvassOld.mPurchaseRequestId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvass);
                audit.mField = "purchase_request_id";
                audit.mOldValue = canvassOld.mPurchaseRequestId.ToString();
                audit.mNewValue = canvass.mPurchaseRequestId.ToString();
                auditCollection.Add(audit);
            }

            return auditCollection;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Fills the shared columns from the new canvass: the acting user, the canvass table id,
        /// the canvass mId as the row and the Updated action. Audit then adds the field name and
        /// values for each entry.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Canvass canvass)
        {
            audit.mUserId = canvass.mUserId;
            audit.mUserFullName = canvass.mUserFullName;
            audit.mTableId = (short)Tables.canvass;
            audit.mRowId = canvass.mId;
            audit.mActionId = (byte)ActionAudit.Updated;
        }
        #endregion
    }
}
