/*
 * Turns an edit to a bank reconciliation header into audit entries. Audit checks eight fields,
 * comparing the new record with the old one in a fixed order. For each changed field, it adds a
 * new entry that LoadCommonData stamps with the user, table, row and Update action. It then sets
 * the column name and the before and after values as text. The collection holds only the changed
 * fields and is empty when nothing differs.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class BankReconAudit
    {
        /// <summary>
        /// Both records must be non-null, since every check reads their members. The stored text
        /// follows the field type's ToString, so for culture-aware types such as dates and decimals
        /// the format depends on the current culture.
        /// </summary>
        public static AuditCollection Audit(BankRecon bankrecon, BankRecon bankreconOld)
        {
            var audits = new AuditCollection();
            var audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (bankrecon.mDateCreated != bankreconOld.mDateCreated)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "date_created";
                audit.mOldValue = bankreconOld.mDateCreated.ToString();
                audit.mNewValue = bankrecon.mDateCreated.ToString();
                audits.Add(audit);
            }
            if (bankrecon.mChartOfAccountId != bankreconOld.mChartOfAccountId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = bankreconOld.mChartOfAccountId.ToString();
                audit.mNewValue = bankrecon.mChartOfAccountId.ToString();
                audits.Add(audit);
            }
            // The start and end dates are compared separately. Shifting a whole reconciliation
            // period by a month yields two entries, start_date and then end_date.
            if (bankrecon.mStartDate != bankreconOld.mStartDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "start_date";
                audit.mOldValue = bankreconOld.mStartDate.ToString();
                audit.mNewValue = bankrecon.mStartDate.ToString();
                audits.Add(audit);
            }
            if (bankrecon.mEndDate != bankreconOld.mEndDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "end_date";
                audit.mOldValue = bankreconOld.mEndDate.ToString();
                audit.mNewValue = bankrecon.mEndDate.ToString();
                audits.Add(audit);
            }
            if (bankrecon.mCurrencyId != bankreconOld.mCurrencyId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "currency_id";
                audit.mOldValue = bankreconOld.mCurrencyId.ToString();
                audit.mNewValue = bankrecon.mCurrencyId.ToString();
                audits.Add(audit);
            }
            // The statement and account balances are separate checks. Example: statement balance
            // 1500 to 1520 with an unchanged account balance yields one entry, statement_balance,
            // old "1500", new "1520".
            if (bankrecon.mStatementBalance != bankreconOld.mStatementBalance)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "statement_balance";
                audit.mOldValue = bankreconOld.mStatementBalance.ToString();
                audit.mNewValue = bankrecon.mStatementBalance.ToString();
                audits.Add(audit);
            }
            if (bankrecon.mAccountBalance != bankreconOld.mAccountBalance)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "account_balance";
                audit.mOldValue = bankreconOld.mAccountBalance.ToString();
                audit.mNewValue = bankrecon.mAccountBalance.ToString();
                audits.Add(audit);
            }
            if (bankrecon.mRemarks != bankreconOld.mRemarks)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecon);
                audit.mField = "remarks";
                audit.mOldValue = bankreconOld.mRemarks.ToString();
                audit.mNewValue = bankrecon.mRemarks.ToString();
                audits.Add(audit);
            }
            return audits;
        }
        /// <summary>
        /// Each entry gets its own copy of the shared data. The row id and user come from the new
        /// record, and the table id is the bank-reconciliation table value cast to int.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, BankRecon bankrecon)
        {
            audit.mUserFullName = bankrecon.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_BankRecon;
            audit.mRowId = bankrecon.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
