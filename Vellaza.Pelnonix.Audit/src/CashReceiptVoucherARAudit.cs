/*
 * Compares a new and an old cash receipt voucher AR record field by field and builds an audit
 * collection with one update entry per differing field. Audit checks three fields in a fixed
 * order. For each mismatch, LoadCommonData stamps the entry with the user name, table, row id and
 * update action from the new record, and then the field name and both values are set. The caller
 * must pass the new record first and the old one second.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class CashReceiptVoucherARAudit
    {
        /// <summary>
        /// Returns an empty collection when none of the three fields differ. Entries appear in the
        /// order the checks are written; for example, a receivable id changed from 4 to 9 gives one
        /// entry with mField accounts_receivable_id, mOldValue "4" and mNewValue "9".
        /// </summary>
        public static AuditCollection Audit(CashReceiptVoucherAR cashreceiptvoucherar, CashReceiptVoucherAR cashreceiptvoucherarOld)
        {
            AuditCollection lstAudit = new AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (cashreceiptvoucherar.mCashReceiptVoucherId != cashreceiptvoucherarOld.mCashReceiptVoucherId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherar);
                audit.mField = "cash_receipt_voucher_id";
                audit.mOldValue = cashreceiptvoucherarOld.mCashReceiptVoucherId.ToString();
                audit.mNewValue = cashreceiptvoucherar.mCashReceiptVoucherId.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucherar.mAccountsReceivableId != cashreceiptvoucherarOld.mAccountsReceivableId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherar);
                audit.mField = "accounts_receivable_id";
                audit.mOldValue = cashreceiptvoucherarOld.mAccountsReceivableId.ToString();
                audit.mNewValue = cashreceiptvoucherar.mAccountsReceivableId.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucherar.mAccountsReceivableDetailsId != cashreceiptvoucherarOld.mAccountsReceivableDetailsId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherar);
                audit.mField = "accounts_receivable_details_id";
                audit.mOldValue = cashreceiptvoucherarOld.mAccountsReceivableDetailsId.ToString();
                audit.mNewValue = cashreceiptvoucherar.mAccountsReceivableDetailsId.ToString();
                lstAudit.Add(audit);
            }

            return lstAudit;

        }

        /// <summary>
        /// Row id and user name are read from the new record only; mId is not among the compared
        /// fields.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, CashReceiptVoucherAR cashreceiptvoucherar)
        {
            audit.mUserFullName = cashreceiptvoucherar.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CashReceiptVoucherAR;
            audit.mRowId = cashreceiptvoucherar.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
