/*
 * Compares an edited budget request with the copy it replaced and returns one update audit entry
 * for each field that differs, checked in a fixed order. Each difference gets a new audit object.
 * The private helper first fills in the shared user, table, row and action values from the new
 * record, and then the branch sets the field name and the old and new values as text. For the
 * checked, noted, approved and budget-approved signer ids, a change to a positive id also writes a
 * notification through NotificationLogsDB right away. That notification does not depend on what
 * the caller does with the returned collection. Both records must be non-null, because every
 * comparison reads a member of each one.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    /// <summary>
    /// Audits budget request edits. It also logs a notification for each sign-off stage (checked,
    /// noted, approved, budget approved) when that stage gains a signer.
    /// </summary>
    public class BudgetRequestAudit
    {
        /// <summary>
        /// Entries follow the fixed field order below, and the sign-off notifications are written
        /// during the scan, in the same order. Each notification is saved through
        /// NotificationLogsDB immediately, even though the caller only receives the audit
        /// collection.
        /// </summary>
        public static BusinessEntities.AuditCollection Audit(
            BusinessEntities.BudgetRequest budgetrequest, 
            BusinessEntities.BudgetRequest budgetrequestOld)
        {
            // The collection starts out empty, so an edit that changes nothing returns an empty
            // collection, not null.
            var acl = new BusinessEntities.AuditCollection();
            // This first object is never added. Every branch assigns a new one before using it, so
            // entries already in acl are never modified by later branches.
            var auditItem = new BusinessEntities.Audit();

            // Old and new values are stored as the text produced by ToString, not as typed values.
            // Anyone comparing dates read back from the audit log must parse that text in the same
            // way it was formatted.
            if (budgetrequest.mDate != budgetrequestOld.mDate)
            {
                auditItem = new BusinessEntities.Audit();
                // The shared values come from the new record, so mUserId and mUserFullName show
                // the user named on the edited copy, not the user on the copy it replaced.
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "date";
                auditItem.mOldValue = budgetrequestOld.mDate.ToString();
                auditItem.mNewValue = budgetrequest.mDate.ToString();

                acl.Add(auditItem);
            }

            // The required date is treated exactly like the request date: a separate entry, and no
            // notification.
            if (budgetrequest.mDateRequired != budgetrequestOld.mDateRequired)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "date_required";
                auditItem.mOldValue = budgetrequestOld.mDateRequired.ToString();
                auditItem.mNewValue = budgetrequest.mDateRequired.ToString();

                acl.Add(auditItem);
            }

            // Worked case: going from old 0 to new 7 adds an entry with the values "0" and "7",
            // and then saves a checked notification. Going from old 7 to new 0 adds only the
            // entry, because the positive-id guard below fails.
            if (budgetrequest.mCheckedById != budgetrequestOld.mCheckedById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "checked_by_id";
                auditItem.mOldValue = budgetrequestOld.mCheckedById.ToString();
                auditItem.mNewValue = budgetrequest.mCheckedById.ToString();

                // The notification text starts with mNumber from the old record. If the same edit
                // also changed the number, the notification shows the previous number.
                acl.Add(auditItem);

                // The guard makes only a positive checker id notify. A reset to 0 is audited
                // silently.
                if (budgetrequest.mCheckedById > 0)
                NotificationLogsDB.SaveNotif(budgetrequest.mUserId, 
                    budgetrequest.mId, 
                    string.Format("{0} {1}", budgetrequestOld.mNumber, NotificationLogsMessages.transaction_checked),
                    Vellaza.Solrenex.BusinessEntities.Modules.BudgetRequest.ToString(), 
                        NotificationLogsMessages.transaction);
            }

            // The noted stage is checked after the checked stage. When one edit sets both, the
            // checked notification is saved first.
            if (budgetrequest.mNotedById != budgetrequestOld.mNotedById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "noted_by_id";
                auditItem.mOldValue = budgetrequestOld.mNotedById.ToString();
                auditItem.mNewValue = budgetrequest.mNotedById.ToString();

                acl.Add(auditItem);

                // "Noted" is a sign-off stage only budget requests have. It follows the same rule:
                // an audit entry on any change, and a notification only for a positive id.
                if (budgetrequest.mNotedById > 0)
                NotificationLogsDB.SaveNotif(budgetrequest.mUserId, 
                    budgetrequest.mId, 
                    string.Format("{0} {1}", budgetrequestOld.mNumber, NotificationLogsMessages.transaction_noted),
                    Vellaza.Solrenex.BusinessEntities.Modules.BudgetRequest.ToString(), 
                        NotificationLogsMessages.transaction);
            }

            // Ordinary approval comes before budget approval in the scan, so its entry and its
            // notification come first when both change together.
            if (budgetrequest.mApprovedById != budgetrequestOld.mApprovedById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "approved_by_id";
                auditItem.mOldValue = budgetrequestOld.mApprovedById.ToString();
                auditItem.mNewValue = budgetrequest.mApprovedById.ToString();

                acl.Add(auditItem);

                // This is separate from budget_approved_by_id below. The two are distinct
                // approvals, each with its own message, so one edit that sets both produces two
                // notifications.
                if (budgetrequest.mApprovedById > 0)
                NotificationLogsDB.SaveNotif(budgetrequest.mUserId, 
                    budgetrequest.mId, 
                    string.Format("{0} {1}", budgetrequestOld.mNumber, NotificationLogsMessages.transaction_approved),
                    Vellaza.Solrenex.BusinessEntities.Modules.BudgetRequest.ToString(), 
                        NotificationLogsMessages.transaction);
            }

            // Worked case: if one edit changes approved_by_id from 0 to 4 and
            // budget_approved_by_id from 0 to 9, acl gets two entries in that order, and two
            // notifications are saved, one with each message.
            if (budgetrequest.mBudgetApprovedById != budgetrequestOld.mBudgetApprovedById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "budget_approved_by_id";
                auditItem.mOldValue = budgetrequestOld.mBudgetApprovedById.ToString();
                auditItem.mNewValue = budgetrequest.mBudgetApprovedById.ToString();

                acl.Add(auditItem);

                // Uses the transaction_budget_approved message rather than transaction_approved,
                // so the two approvals can be told apart in the notification log.
                if (budgetrequest.mBudgetApprovedById > 0)
                NotificationLogsDB.SaveNotif(budgetrequest.mUserId, 
                    budgetrequest.mId, 
                    string.Format("{0} {1}", budgetrequestOld.mNumber, NotificationLogsMessages.transaction_budget_approved),
                    Vellaza.Solrenex.BusinessEntities.Modules.BudgetRequest.ToString(), 
                        NotificationLogsMessages.transaction);
            }

            // The supplier personnel id is audited like any other id, but it does not count as a
            // sign-off stage, so it never triggers a notification.
            if (budgetrequest.mSupplierPersonnelId != budgetrequestOld.mSupplierPersonnelId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "supplier_personnel_id";
                auditItem.mOldValue = budgetrequestOld.mSupplierPersonnelId.ToString();
                auditItem.mNewValue = budgetrequest.mSupplierPersonnelId.ToString();

                acl.Add(auditItem);
            }

            // The audited column name is mode_of_payment_by_id, following this entity's own field
            // name. It is not the mode_of_payment_id used for receipts, so queries across tables
            // must use both names.
            if (budgetrequest.mModeOfPaymentById != budgetrequestOld.mModeOfPaymentById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "mode_of_payment_by_id";
                auditItem.mOldValue = budgetrequestOld.mModeOfPaymentById.ToString();
                auditItem.mNewValue = budgetrequest.mModeOfPaymentById.ToString();

                acl.Add(auditItem);
            }

            // Payment terms are recorded with ToString, so the log holds whatever text that
            // value's type produces.
            if (budgetrequest.mPaymentTerms != budgetrequestOld.mPaymentTerms)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "payment_terms";
                auditItem.mOldValue = budgetrequestOld.mPaymentTerms.ToString();
                auditItem.mNewValue = budgetrequest.mPaymentTerms.ToString();

                acl.Add(auditItem);
            }

            // The currency and department ids that follow are plain audited fields with no
            // notification attached.
            if (budgetrequest.mCurrencyById != budgetrequestOld.mCurrencyById)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "currency_by_id";
                auditItem.mOldValue = budgetrequestOld.mCurrencyById.ToString();
                auditItem.mNewValue = budgetrequest.mCurrencyById.ToString();

                acl.Add(auditItem);
            }

            if (budgetrequest.mDepartmentId != budgetrequestOld.mDepartmentId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "department_id";
                auditItem.mOldValue = budgetrequestOld.mDepartmentId.ToString();
                auditItem.mNewValue = budgetrequest.mDepartmentId.ToString();

                acl.Add(auditItem);
            }

            // As with receipts, the string fields from here on convert both values with
            // Convert.ToString, so a null on either side is recorded instead of throwing.
            if (budgetrequest.mRemarks != budgetrequestOld.mRemarks)
            {
                // Remarks, subject_for_email and notes are the only fields converted with
                // System.Convert.ToString. Every other field uses its own ToString.
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "remarks";
                auditItem.mOldValue = System.Convert.ToString(budgetrequestOld.mRemarks);
                auditItem.mNewValue = System.Convert.ToString(budgetrequest.mRemarks);

                acl.Add(auditItem);
            }

            // The project id follows the remarks check, so in the output a project change always
            // comes after a remarks change.
            if (budgetrequest.mProjectId != budgetrequestOld.mProjectId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "project_id";
                auditItem.mOldValue = budgetrequestOld.mProjectId.ToString();
                auditItem.mNewValue = budgetrequest.mProjectId.ToString();

                acl.Add(auditItem);
            }

            // The reprint flag is audited on any change of its value, whichever direction it
            // changes.
            if (budgetrequest.mIsReprinted != budgetrequestOld.mIsReprinted)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "is_reprinted";
                auditItem.mOldValue = budgetrequestOld.mIsReprinted.ToString();
                auditItem.mNewValue = budgetrequest.mIsReprinted.ToString();

                acl.Add(auditItem);
            }

            // The quote flag is handled the same way as the reprint flag: one entry with the
            // values converted to text, and no notification.
            if (budgetrequest.mWithQuote != budgetrequestOld.mWithQuote)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "with_quote";
                auditItem.mOldValue = budgetrequestOld.mWithQuote.ToString();
                auditItem.mNewValue = budgetrequest.mWithQuote.ToString();

                acl.Add(auditItem);
            }

            if (budgetrequest.mSubjectForEmail != budgetrequestOld.mSubjectForEmail)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "subject_for_email";
                auditItem.mOldValue = System.Convert.ToString(budgetrequestOld.mSubjectForEmail);
                auditItem.mNewValue = System.Convert.ToString(budgetrequest.mSubjectForEmail);

                acl.Add(auditItem);
            }

            if (budgetrequest.mNotes != budgetrequestOld.mNotes)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "notes";
                auditItem.mOldValue = System.Convert.ToString(budgetrequestOld.mNotes);
                auditItem.mNewValue = System.Convert.ToString(budgetrequest.mNotes);

                acl.Add(auditItem);
            }

            // Payment status changes are audited but raise no notification. Only the sign-off id
            // fields above notify.
            if (budgetrequest.mPaymentStatus != budgetrequestOld.mPaymentStatus)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "payment_status";
                auditItem.mOldValue = budgetrequestOld.mPaymentStatus.ToString();
                auditItem.mNewValue = budgetrequest.mPaymentStatus.ToString();

                acl.Add(auditItem);
            }

            // The budget_for and type_of_supplier_col checks come last, so their entries, when
            // present, close the collection.
            if (budgetrequest.mBudgetFor != budgetrequestOld.mBudgetFor)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "budget_for";
                auditItem.mOldValue = budgetrequestOld.mBudgetFor.ToString();
                auditItem.mNewValue = budgetrequest.mBudgetFor.ToString();

                acl.Add(auditItem);
            }

            if (budgetrequest.mTypeOfSupplierCol != budgetrequestOld.mTypeOfSupplierCol)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, budgetrequest);

                auditItem.mField = "type_of_supplier_col";
                auditItem.mOldValue = budgetrequestOld.mTypeOfSupplierCol.ToString();
                auditItem.mNewValue = budgetrequest.mTypeOfSupplierCol.ToString();

                acl.Add(auditItem);
            }

            // The notifications for any sign-off stages that gained a signer are already saved at
            // this point, whether or not the caller goes on to store these entries.
            return acl;
        }

        /// <summary>
        /// Entries are filed under the BudgetRequest table id, keyed by mId. The action is always
        /// Update, because this path only compares an existing record with its edit.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.BudgetRequest budgetrequest)
        {
            audit.mUserId = budgetrequest.mUserId;
            audit.mUserFullName = budgetrequest.mUserFullName;
            // The table id here is BudgetRequest, not the receipts table. This lets mTableId keep
            // the two entities' audit rows apart even when their mRowId values are the same.
            audit.mTableId = (short)BusinessEntities.AuditTable.BudgetRequest;
            audit.mRowId = budgetrequest.mId;
            // Every entry gets the Update action, because this path only compares an existing
            // record with its edited copy.
            audit.mActionId = (byte)BusinessEntities.ActionType.Update;
        }
    }
}
