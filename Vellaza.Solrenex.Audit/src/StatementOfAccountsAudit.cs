/*
 * Records what changed when a statement of accounts is edited, by comparing the edited and stored
 * versions over twelve fields in a fixed order. Each differing field gets a fresh entry, stamped
 * by LoadCommonData with the user, the statement table, the row id and the update action, before
 * its column name and old and new text are set. The text fields go through ?? string.Empty, while
 * the other fields use ToString. A changed approver is logged only as an entry; no notification is
 * written here.
 */
namespace Vellaza.Solrenex.Audit
{
    #region Using Directives

    using Vellaza.Solrenex.BusinessEntities;

    #endregion

    #region StatementOfAccountsAudit
    /// <summary>
    /// Represents the class for auditing statement of accounts changes.
    /// </summary>
    public class StatementOfAccountsAudit
    {
        #region Methods

        /// <summary>
        /// statementofaccounts is the edited version and statementofaccountsOld is the stored one.
        /// Both must be non-null, and an empty collection is returned when none of the listed
        /// fields differ.
        /// </summary>
        public static AuditCollection Audit(StatementOfAccounts statementofaccounts, StatementOfAccounts statementofaccountsOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // The customer, preparer and approver are compared by id, so their entries carry ids
            // rather than names.
            if (statementofaccounts.mCustomerId != statementofaccountsOld.mCustomerId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "customer_id";
                audit.mOldValue = statementofaccountsOld.mCustomerId.ToString();
                audit.mNewValue = statementofaccounts.mCustomerId.ToString();

                audits.Add(audit);
            }
            if (statementofaccounts.mPreparedById != statementofaccountsOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "prepared_by_id";
                audit.mOldValue = statementofaccountsOld.mPreparedById.ToString();
                audit.mNewValue = statementofaccounts.mPreparedById.ToString();

                audits.Add(audit);
            }
            if (statementofaccounts.mApprovedById != statementofaccountsOld.mApprovedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "approved_by_id";
                audit.mOldValue = statementofaccountsOld.mApprovedById.ToString();
                audit.mNewValue = statementofaccounts.mApprovedById.ToString();

                audits.Add(audit);
            }
            // Example: attention going from null to an empty string still fails the equality
            // check, so an entry is added whose old and new values both read empty. Going from
            // null to a non-empty text gives an empty old value and the new text.
            if (statementofaccounts.mAttention != statementofaccountsOld.mAttention)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "attention";
                // Values are written as text, a null one as an empty string, so the old and new
                // values show the stored text of each version.
                audit.mOldValue = statementofaccountsOld.mAttention ?? string.Empty;
                audit.mNewValue = statementofaccounts.mAttention ?? string.Empty;

                audits.Add(audit);
            }
            if (statementofaccounts.mRemarks != statementofaccountsOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "remarks";
                audit.mOldValue = statementofaccountsOld.mRemarks ?? string.Empty;
                audit.mNewValue = statementofaccounts.mRemarks ?? string.Empty;

                audits.Add(audit);
            }
            if (statementofaccounts.mWithQuote != statementofaccountsOld.mWithQuote)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "with_quote";
                audit.mOldValue = statementofaccountsOld.mWithQuote.ToString();
                audit.mNewValue = statementofaccounts.mWithQuote.ToString();

                audits.Add(audit);
            }
            if (statementofaccounts.mSubjectForEmail != statementofaccountsOld.mSubjectForEmail)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "subject_for_email";
                audit.mOldValue = statementofaccountsOld.mSubjectForEmail ?? string.Empty;
                audit.mNewValue = statementofaccounts.mSubjectForEmail ?? string.Empty;

                audits.Add(audit);
            }
            if (statementofaccounts.mNotes != statementofaccountsOld.mNotes)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "notes";
                audit.mOldValue = statementofaccountsOld.mNotes ?? string.Empty;
                audit.mNewValue = statementofaccounts.mNotes ?? string.Empty;

                audits.Add(audit);
            }
            if (statementofaccounts.mPost != statementofaccountsOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "post";
                audit.mOldValue = statementofaccountsOld.mPost.ToString();
                audit.mNewValue = statementofaccounts.mPost.ToString();

                audits.Add(audit);
            }
            // required_type is handled as text, so a null value is recorded as empty, like the
            // other text fields.
            if (statementofaccounts.mRequiredType != statementofaccountsOld.mRequiredType)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "required_type";
                audit.mOldValue = statementofaccountsOld.mRequiredType ?? string.Empty;
                audit.mNewValue = statementofaccounts.mRequiredType ?? string.Empty;

                audits.Add(audit);
            }
            if (statementofaccounts.mIsVat != statementofaccountsOld.mIsVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "is_vat";
                audit.mOldValue = statementofaccountsOld.mIsVat.ToString();
                audit.mNewValue = statementofaccounts.mIsVat.ToString();

                audits.Add(audit);
            }
            // downpayment_type_value is the last field checked; members not named in these checks
            // can change without any entry.
            if (statementofaccounts.mDownpaymentTypeValue != statementofaccountsOld.mDownpaymentTypeValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.mField = "downpayment_type_value";
                audit.mOldValue = statementofaccountsOld.mDownpaymentTypeValue.ToString();
                audit.mNewValue = statementofaccounts.mDownpaymentTypeValue.ToString();

                audits.Add(audit);
            }

            // The entries are only built here, not stored; the caller saves them if it chooses.
            return audits;
        }

        /// <summary>
        /// Fills the shared parts of each entry: the user and name from the edited statement, the
        /// syBa_StatementOfAccounts member of Tables cast to int as the table id, the statement's
        /// mId as the row, and Update as the action. Passing by ref lets the writes reach the
        /// caller's variable whether Audit is a class or a struct.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, StatementOfAccounts statementofaccounts)
        {
            audit.mUserId = statementofaccounts.mUserId;
            audit.mUserFullName = statementofaccounts.mUserFullName;
            audit.mTableId = (int)Tables.syBa_StatementOfAccounts;
            audit.mRowId = statementofaccounts.mId;
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion
    }
    #endregion
}
