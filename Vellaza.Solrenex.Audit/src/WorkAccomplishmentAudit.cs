/*
 * Produces field-level audit entries for an edited work accomplishment record and, as a side
 * effect, can trigger a notification. Audit compares seventeen properties of the new and old
 * records in a fixed order. Each difference becomes an Audit stamped by LoadCommonData from the
 * new record, carrying the column label and both values as ToString text. Unlike the other audit
 * builders here, the checked_by_id comparison also calls NotificationLogsDB.SaveNotif, which is
 * why this file imports the Dal namespace. Any such call has already happened by the time Audit
 * returns its entries.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    public class WorkAccomplishmentAudit
    {
        /// <summary>
        /// Returns an empty collection when no compared property differs; otherwise it returns one
        /// entry per change in the order of the checks, ending with checked_by_id. Because
        /// SaveNotif is called inside this method, calling Audit just to preview differences still
        /// calls it when the checker was newly set. If SaveNotif throws, the collected entries are
        /// lost with the exception. Both records are dereferenced directly, so a null argument
        /// throws.
        /// </summary>
        public static AuditCollection Audit(WorkAccomplishment workaccomplishment, WorkAccomplishment workaccomplishmentOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            if (workaccomplishment.mNumber != workaccomplishmentOld.mNumber)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "number";
                audit.mOldValue = workaccomplishmentOld.mNumber.ToString();
                audit.mNewValue = workaccomplishment.mNumber.ToString();
                audits.Add(audit);
            }

            // Date and period values are compared with != and stored through ToString, so the
            // audit text uses whatever format ToString produces for their type.
            if (workaccomplishment.mDate != workaccomplishmentOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "date";
                audit.mOldValue = workaccomplishmentOld.mDate.ToString();
                audit.mNewValue = workaccomplishment.mDate.ToString();
                audits.Add(audit);
            }

            // Id properties such as customer_id are logged as their ToString text, with no lookup
            // of what they refer to.
            if (workaccomplishment.mCustomerId != workaccomplishmentOld.mCustomerId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "customer_id";
                audit.mOldValue = workaccomplishmentOld.mCustomerId.ToString();
                audit.mNewValue = workaccomplishment.mCustomerId.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mAccomplishmentDescription != workaccomplishmentOld.mAccomplishmentDescription)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "accomplishment_description";
                audit.mOldValue = workaccomplishmentOld.mAccomplishmentDescription.ToString();
                audit.mNewValue = workaccomplishment.mAccomplishmentDescription.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mStartAccomplishmentPeriod != workaccomplishmentOld.mStartAccomplishmentPeriod)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "start_accomplishment_period";
                audit.mOldValue = workaccomplishmentOld.mStartAccomplishmentPeriod.ToString();
                audit.mNewValue = workaccomplishment.mStartAccomplishmentPeriod.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mEndAccomplishmentPeriod != workaccomplishmentOld.mEndAccomplishmentPeriod)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "end_accomplishment_period";
                audit.mOldValue = workaccomplishmentOld.mEndAccomplishmentPeriod.ToString();
                audit.mNewValue = workaccomplishment.mEndAccomplishmentPeriod.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mProjectById != workaccomplishmentOld.mProjectById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "project_by_id";
                audit.mOldValue = workaccomplishmentOld.mProjectById.ToString();
                audit.mNewValue = workaccomplishment.mProjectById.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mProjectTitle != workaccomplishmentOld.mProjectTitle)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "project_title";
                audit.mOldValue = workaccomplishmentOld.mProjectTitle.ToString();
                audit.mNewValue = workaccomplishment.mProjectTitle.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mContractDuration != workaccomplishmentOld.mContractDuration)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "contract_duration";
                audit.mOldValue = workaccomplishmentOld.mContractDuration.ToString();
                audit.mNewValue = workaccomplishment.mContractDuration.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mContractEffectivity != workaccomplishmentOld.mContractEffectivity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "contract_effectivity";
                audit.mOldValue = workaccomplishmentOld.mContractEffectivity.ToString();
                audit.mNewValue = workaccomplishment.mContractEffectivity.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mContractExpiry != workaccomplishmentOld.mContractExpiry)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "contract_expiry";
                audit.mOldValue = workaccomplishmentOld.mContractExpiry.ToString();
                audit.mNewValue = workaccomplishment.mContractExpiry.ToString();
                audits.Add(audit);
            }

            // The revised expiry date and its flag are separate checks. Setting both in one edit
            // yields two entries: revised_contract_expiry, then is_revised_contract_expiry.
            if (workaccomplishment.mRevisedContractExpiry != workaccomplishmentOld.mRevisedContractExpiry)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "revised_contract_expiry";
                audit.mOldValue = workaccomplishmentOld.mRevisedContractExpiry.ToString();
                audit.mNewValue = workaccomplishment.mRevisedContractExpiry.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mIsRevisedContractExpiry != workaccomplishmentOld.mIsRevisedContractExpiry)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "is_revised_contract_expiry";
                audit.mOldValue = workaccomplishmentOld.mIsRevisedContractExpiry.ToString();
                audit.mNewValue = workaccomplishment.mIsRevisedContractExpiry.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mRemarks != workaccomplishmentOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "remarks";
                audit.mOldValue = workaccomplishmentOld.mRemarks.ToString();
                audit.mNewValue = workaccomplishment.mRemarks.ToString();
                audits.Add(audit);
            }

            if (workaccomplishment.mPost != workaccomplishmentOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "post";
                audit.mOldValue = workaccomplishmentOld.mPost.ToString();
                audit.mNewValue = workaccomplishment.mPost.ToString();
                audits.Add(audit);
            }

            // A change to prepared_by_id produces an audit entry only; unlike checked_by_id below,
            // it triggers no SaveNotif call.
            if (workaccomplishment.mPreparedById != workaccomplishmentOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "prepared_by_id";
                audit.mOldValue = workaccomplishmentOld.mPreparedById.ToString();
                audit.mNewValue = workaccomplishment.mPreparedById.ToString();
                audits.Add(audit);
            }

            // This is the last comparison, so its entry, when present, is always the final one in
            // the collection.
            if (workaccomplishment.mCheckedById != workaccomplishmentOld.mCheckedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workaccomplishment);
                audit.mField = "checked_by_id";
                audit.mOldValue = workaccomplishmentOld.mCheckedById.ToString();
                audit.mNewValue = workaccomplishment.mCheckedById.ToString();
                audits.Add(audit);

                // The notification call happens only when the checker changed and the new checker
                // id is positive; clearing the checker to 0 is audited but not notified. The
                // message joins the old record's number with the transaction_checked text. If the
                // same edit also changed the number, the message shows the previous number, while
                // the number entry records both values. The user and row ids passed are the new
                // record's mUserId and mId, and the module is passed as the enum name's text.
                if (workaccomplishment.mCheckedById > 0)
                    NotificationLogsDB.SaveNotif(workaccomplishment.mUserId, workaccomplishment.mId,
                        string.Format("{0} {1}", workaccomplishmentOld.mNumber, NotificationLogsMessages.transaction_checked),
                        Modules.WorkAccomplishment.ToString(), NotificationLogsMessages.transaction);
            }

            return audits;
        }
        /// <summary>
        /// Stamps each entry with the new record's user id, user full name and row id, plus the
        /// work accomplishment table id and the Update action. The old record contributes only the
        /// old values that Audit sets.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, WorkAccomplishment workaccomplishment)
        {
            audit.mUserId = workaccomplishment.mUserId;
            audit.mUserFullName = workaccomplishment.mUserFullName;
            audit.mTableId = (int)Tables.tWorkAccomplishment;
            audit.mRowId = workaccomplishment.mId;
            audit.mActionId = (int)Audits.Update;
        }
    }
}
