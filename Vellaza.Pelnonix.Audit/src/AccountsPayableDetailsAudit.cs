/*
 * Produces the change log for an AccountsPayableDetails row by comparing its current and previous
 * versions. Five fields are checked in order, and each mismatch becomes one Audit entry.
 * LoadCommonData supplies each entry's identity data, and its field name is a snake_case column
 * label. Unchanged fields add nothing, so the returned collection holds between zero and five
 * entries.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class AccountsPayableDetailsAudit
    {
        public static AuditCollection Audit(AccountsPayableDetails accountspayabledetails, AccountsPayableDetails accountspayabledetailsOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (accountspayabledetails.mAccountsPayableId != accountspayabledetailsOld.mAccountsPayableId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayabledetails);

                audit.mField = "accounts_payable_id";
                audit.mOldValue = accountspayabledetailsOld.mAccountsPayableId.ToString();
                audit.mNewValue = accountspayabledetails.mAccountsPayableId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayabledetails.mChartOfAccountId != accountspayabledetailsOld.mChartOfAccountId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayabledetails);

                audit.mField = "chart_of_account_id";
                audit.mOldValue = accountspayabledetailsOld.mChartOfAccountId.ToString();
                audit.mNewValue = accountspayabledetails.mChartOfAccountId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayabledetails.mNormalBalance != accountspayabledetailsOld.mNormalBalance)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayabledetails);

                audit.mField = "normal_balance";
                audit.mOldValue = accountspayabledetailsOld.mNormalBalance.ToString();
                audit.mNewValue = accountspayabledetails.mNormalBalance.ToString();

                auditcollection.Add(audit);
            }

            // Example: if amount moves from 100 to 125 and nothing else changes, the result is a
            // single entry with field amount, old text 100 and new text 125, in whatever format
            // ToString gives for that type.
            if (accountspayabledetails.mAmount != accountspayabledetailsOld.mAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayabledetails);

                audit.mField = "amount";
                audit.mOldValue = accountspayabledetailsOld.mAmount.ToString();
                audit.mNewValue = accountspayabledetails.mAmount.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayabledetails.mIsCancelled != accountspayabledetailsOld.mIsCancelled)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayabledetails);

                audit.mField = "is_cancelled";
                audit.mOldValue = accountspayabledetailsOld.mIsCancelled.ToString();
                audit.mNewValue = accountspayabledetails.mIsCancelled.ToString();

                auditcollection.Add(audit);
            }
            return auditcollection;
        }

        /// <summary>
        /// Taking the entry by ref makes these assignments reach the caller's variable whether
        /// Audit is a class or a struct. The action is always Update. The row id and user name are
        /// read from the record passed in, which Audit always passes as the new one.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, AccountsPayableDetails accountspayabledetails)
        {
            audit.mUserFullName = accountspayabledetails.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsPayableDetails;
            audit.mRowId = accountspayabledetails.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
