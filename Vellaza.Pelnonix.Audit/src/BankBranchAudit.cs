/*
 * Records which columns of a bank branch changed in an edit. Audit compares six fields of the new
 * record against the old one in a fixed order. Each difference becomes its own entry, stamped by
 * LoadCommonData and given the column name plus the old and new values as text. The resulting
 * collection is empty when the two records agree on all six fields.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class BankBranchAudit
    {
        /// <summary>
        /// Both records are required to be non-null. Example: if only the name and the credit
        /// account id differ, the result has two entries, name first, then credit_account_id.
        /// </summary>
        public static AuditCollection Audit(BankBranch bankbranch, BankBranch bankbranchOld)
        {
            var audits = new AuditCollection();
            var audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (bankbranch.mCode != bankbranchOld.mCode)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranch);
                audit.mField = "code";
                audit.mOldValue = bankbranchOld.mCode.ToString();
                audit.mNewValue = bankbranch.mCode.ToString();
                audits.Add(audit);
            }
            if (bankbranch.mName != bankbranchOld.mName)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranch);
                audit.mField = "name";
                audit.mOldValue = bankbranchOld.mName.ToString();
                audit.mNewValue = bankbranch.mName.ToString();
                audits.Add(audit);
            }
            if (bankbranch.mAddress != bankbranchOld.mAddress)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranch);
                audit.mField = "address";
                audit.mOldValue = bankbranchOld.mAddress.ToString();
                audit.mNewValue = bankbranch.mAddress.ToString();
                audits.Add(audit);
            }
            if (bankbranch.mRemarks != bankbranchOld.mRemarks)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranch);
                audit.mField = "remarks";
                audit.mOldValue = bankbranchOld.mRemarks.ToString();
                audit.mNewValue = bankbranch.mRemarks.ToString();
                audits.Add(audit);
            }
            // The debit and credit account ids are separate checks, so swapping the two accounts
            // yields two entries, each showing its own before and after value.
            if (bankbranch.mDebitAccountId != bankbranchOld.mDebitAccountId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranch);
                audit.mField = "debit_account_id";
                audit.mOldValue = bankbranchOld.mDebitAccountId.ToString();
                audit.mNewValue = bankbranch.mDebitAccountId.ToString();
                audits.Add(audit);
            }
            if (bankbranch.mCreditAccountId != bankbranchOld.mCreditAccountId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranch);
                audit.mField = "credit_account_id";
                audit.mOldValue = bankbranchOld.mCreditAccountId.ToString();
                audit.mNewValue = bankbranch.mCreditAccountId.ToString();
                audits.Add(audit);
            }
            return audits;
        }
        /// <summary>
        /// Fills the columns every entry shares: the user name and the row id taken from the new
        /// record, the bank-branch table id as an int, and the Update action.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, BankBranch bankbranch)
        {
            audit.mUserFullName = bankbranch.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_BankBranch;
            audit.mRowId = bankbranch.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
