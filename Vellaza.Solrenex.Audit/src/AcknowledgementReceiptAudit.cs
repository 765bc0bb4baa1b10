/*
 * Compares two snapshots of an acknowledgement receipt, the edited one and the stored one, and
 * returns one Update audit entry for each tracked field whose value differs, with the old and new
 * values as text. Audit checks a fixed list of fields in order. LoadCommonData stamps every entry
 * with the user, table and row taken from the edited record. Two fields also have a side effect:
 * when checked_by_id or approved_by_id changes to a positive id, a notification is saved at once
 * through NotificationLogsDB, before the caller does anything with the returned entries.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    public class AcknowledgementReceiptAudit
    {
        /// <summary>
        /// Both arguments are dereferenced at the first comparison, so a null argument fails there.
        /// The returned collection lists the changes in the order the fields are checked below, and
        /// it is empty rather than null when nothing differs. Example: mCompanyId 3 in the old
        /// record and 5 in the new gives one entry with mField "company_id", mOldValue "3" and
        /// mNewValue "5".
        /// </summary>
        public static BusinessEntities.AuditCollection Audit(
            BusinessEntities.AcknowledgementReceipt acknowledgementreceipt, 
            BusinessEntities.AcknowledgementReceipt acknowledgementreceiptOld)
        {
            // This collection is the only output apart from the notifications. Entries are
            // appended only inside the change blocks below.
            var acl = new BusinessEntities.AuditCollection();
            var auditItem = new BusinessEntities.Audit();

            // Each block follows the same steps: a fresh Audit, the common data from the new
            // record, then the column text and both values. The mField strings are written exactly
            // as given, so renaming one changes what the entry records for that field.
            if (acknowledgementreceipt.mCompanyId != acknowledgementreceiptOld.mCompanyId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "company_id";
                auditItem.mOldValue = acknowledgementreceiptOld.mCompanyId.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mCompanyId.ToString();

                acl.Add(auditItem);
            }

            // The date is compared with != and recorded through its default ToString, so the
            // stored text follows that formatting and not any display format.
            if (acknowledgementreceipt.mDate != acknowledgementreceiptOld.mDate)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "date";
                auditItem.mOldValue = acknowledgementreceiptOld.mDate.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mDate.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mCustomerId != acknowledgementreceiptOld.mCustomerId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "customer_id";
                auditItem.mOldValue = acknowledgementreceiptOld.mCustomerId.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mCustomerId.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mModeOfPaymentId != acknowledgementreceiptOld.mModeOfPaymentId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "mode_of_payment_id";
                auditItem.mOldValue = acknowledgementreceiptOld.mModeOfPaymentId.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mModeOfPaymentId.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mBankId != acknowledgementreceiptOld.mBankId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "bank_id";
                auditItem.mOldValue = acknowledgementreceiptOld.mBankId.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mBankId.ToString();

                acl.Add(auditItem);
            }

            // check_no is recorded through ToString like the id fields, not coalesced like
            // remarks.
            if (acknowledgementreceipt.mCheckNo != acknowledgementreceiptOld.mCheckNo)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "check_no";
                auditItem.mOldValue = acknowledgementreceiptOld.mCheckNo.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mCheckNo.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mPreparedById != acknowledgementreceiptOld.mPreparedById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "prepared_by_id";
                auditItem.mOldValue = acknowledgementreceiptOld.mPreparedById.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mPreparedById.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mCheckedById != acknowledgementreceiptOld.mCheckedById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "checked_by_id";
                auditItem.mOldValue = acknowledgementreceiptOld.mCheckedById.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mCheckedById.ToString();

                acl.Add(auditItem);

                // A notification is sent only when the new checker id is above zero. Clearing the
                // checker to zero or below records the change without notifying, while switching
                // from one checker to another notifies again. The message is built as "{0} {1}":
                // the old record's mNumber, a space, then the checked text. The notification is
                // tied to the editing user's mUserId and to this receipt's mId.
                if (acknowledgementreceipt.mCheckedById > 0)
                    NotificationLogsDB.SaveNotif(acknowledgementreceipt.mUserId,
                    acknowledgementreceipt.mId,
                    string.Format("{0} {1}", acknowledgementreceiptOld.mNumber, NotificationLogsMessages.transaction_checked),
                    Vellaza.Solrenex.BusinessEntities.Modules.AcknowledgementReceipt.ToString(),
                        NotificationLogsMessages.transaction);
            }

            // Approval follows the same pattern as checked_by_id: an audit entry always, and a
            // notification only on a positive new id.
            if (acknowledgementreceipt.mApprovedById != acknowledgementreceiptOld.mApprovedById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "approved_by_id";
                auditItem.mOldValue = acknowledgementreceiptOld.mApprovedById.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mApprovedById.ToString();

                acl.Add(auditItem);

                // Only the message text differs from the check notification. Here the old record's
                // number is followed by the approved text, under the same module name and
                // transaction category.
                if (acknowledgementreceipt.mApprovedById > 0)
                    NotificationLogsDB.SaveNotif(acknowledgementreceipt.mUserId,
                    acknowledgementreceipt.mId,
                    string.Format("{0} {1}", acknowledgementreceiptOld.mNumber, NotificationLogsMessages.transaction_approved),
                    Vellaza.Solrenex.BusinessEntities.Modules.AcknowledgementReceipt.ToString(),
                        NotificationLogsMessages.transaction);
            }

            // This != compares string values. A null on either side is recorded as an empty
            // string. The same applies to subject_for_email and notes.
            if (acknowledgementreceipt.mRemarks != acknowledgementreceiptOld.mRemarks)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "remarks";
                // Because != on strings treats null and empty as different, a change from null to
                // empty still produces an entry, and after coalescing both of its values are
                // empty.
                auditItem.mOldValue = acknowledgementreceiptOld.mRemarks ?? string.Empty;
                auditItem.mNewValue = acknowledgementreceipt.mRemarks ?? string.Empty;

                acl.Add(auditItem);
            }

            // is_reprinted, post and with_quote are compared with != and stored through ToString,
            // so each entry holds the default text form of the value.
            if (acknowledgementreceipt.mIsReprinted != acknowledgementreceiptOld.mIsReprinted)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "is_reprinted";
                auditItem.mOldValue = acknowledgementreceiptOld.mIsReprinted.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mIsReprinted.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mPost != acknowledgementreceiptOld.mPost)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "post";
                auditItem.mOldValue = acknowledgementreceiptOld.mPost.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mPost.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mWithQuote != acknowledgementreceiptOld.mWithQuote)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "with_quote";
                auditItem.mOldValue = acknowledgementreceiptOld.mWithQuote.ToString();
                auditItem.mNewValue = acknowledgementreceipt.mWithQuote.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mSubjectForEmail != acknowledgementreceiptOld.mSubjectForEmail)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "subject_for_email";
                auditItem.mOldValue = acknowledgementreceiptOld.mSubjectForEmail ?? string.Empty;
                auditItem.mNewValue = acknowledgementreceipt.mSubjectForEmail ?? string.Empty;

                acl.Add(auditItem);
            }

            if (acknowledgementreceipt.mNotes != acknowledgementreceiptOld.mNotes)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceipt);

                auditItem.mField = "notes";
                auditItem.mOldValue = acknowledgementreceiptOld.mNotes ?? string.Empty;
                auditItem.mNewValue = acknowledgementreceipt.mNotes ?? string.Empty;

                acl.Add(auditItem);
            }

            // The caller receives only entries for changed fields; any notifications triggered
            // above are already saved by this point.
            return acl;
        }

        /// <summary>
        /// Fills the fields shared by every entry: user id and full name from the edited record,
        /// the AcknowledgementReceipts table id narrowed to short, the receipt's mId as the row id,
        /// and the Update action narrowed to byte. It leaves mField and both values unset, so the
        /// caller assigns those itself.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.AcknowledgementReceipt acknowledgementreceipt)
        {
            audit.mUserId = acknowledgementreceipt.mUserId;
            audit.mUserFullName = acknowledgementreceipt.mUserFullName;
            audit.mTableId = (short)BusinessEntities.AuditTable.AcknowledgementReceipts;
            audit.mRowId = acknowledgementreceipt.mId;
            audit.mActionId = (byte)BusinessEntities.ActionType.Update;
        }
    }
}
