/*
 * Produces the audit entries for an edit to a bank branch's check details. Audit compares five
 * fields of the new and old records in a fixed order. For each difference, it builds a fresh
 * entry, lets LoadCommonData set the user, table, row and action, and then records the column name
 * and both values as text. No change gives an empty collection.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class BankBranchCheckDetailsAudit
    {
        /// <summary>
        /// Neither record may be null. Example: widening a check range from 1001–1050 to 1001–1100
        /// leaves check_from equal and yields one entry, check_to with old "1050" and new "1100".
        /// </summary>
        public static AuditCollection Audit(BankBranchCheckDetails bankbranchcheckdetails, BankBranchCheckDetails bankbranchcheckdetailsOld)
        {
            var audits = new AuditCollection();
            var audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (bankbranchcheckdetails.mBankBranchId != bankbranchcheckdetailsOld.mBankBranchId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranchcheckdetails);
                audit.mField = "bank_branch_id";
                audit.mOldValue = bankbranchcheckdetailsOld.mBankBranchId.ToString();
                audit.mNewValue = bankbranchcheckdetails.mBankBranchId.ToString();
                audits.Add(audit);
            }
            if (bankbranchcheckdetails.mCheckFrom != bankbranchcheckdetailsOld.mCheckFrom)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranchcheckdetails);
                audit.mField = "check_from";
                audit.mOldValue = bankbranchcheckdetailsOld.mCheckFrom.ToString();
                audit.mNewValue = bankbranchcheckdetails.mCheckFrom.ToString();
                audits.Add(audit);
            }
            if (bankbranchcheckdetails.mCheckTo != bankbranchcheckdetailsOld.mCheckTo)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranchcheckdetails);
                audit.mField = "check_to";
                audit.mOldValue = bankbranchcheckdetailsOld.mCheckTo.ToString();
                audit.mNewValue = bankbranchcheckdetails.mCheckTo.ToString();
                audits.Add(audit);
            }
            if (bankbranchcheckdetails.mCheckInstance != bankbranchcheckdetailsOld.mCheckInstance)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranchcheckdetails);
                audit.mField = "check_instance";
                audit.mOldValue = bankbranchcheckdetailsOld.mCheckInstance.ToString();
                audit.mNewValue = bankbranchcheckdetails.mCheckInstance.ToString();
                audits.Add(audit);
            }
            // A flip of the consumed flag is logged as the ToString form of the old and new
            // values, for a bool "False" and "True".
            if (bankbranchcheckdetails.mIsConsumed != bankbranchcheckdetailsOld.mIsConsumed)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankbranchcheckdetails);
                audit.mField = "is_consumed";
                audit.mOldValue = bankbranchcheckdetailsOld.mIsConsumed.ToString();
                audit.mNewValue = bankbranchcheckdetails.mIsConsumed.ToString();
                audits.Add(audit);
            }
            return audits;
        }
        /// <summary>
        /// Sets the data shared by every entry on the given object. The row id and user come from
        /// the new record, and the table id is the check-details table value cast to int. The
        /// action is always Update, so these entries describe edits only.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, BankBranchCheckDetails bankbranchcheckdetails)
        {
            audit.mUserFullName = bankbranchcheckdetails.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_BankBranchCheckDetails;
            audit.mRowId = bankbranchcheckdetails.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
