/*
 * Compares a new CashReceiptVoucherPLD with its old copy on only two fields: the voucher id and
 * the ledger details id. Each differing field becomes its own audit entry, with values stored as
 * ToString text. LoadCommonData stamps every entry with details from the new object. Differences
 * in any other member produce nothing.
 */
namespace Vellaza.Pelnonix.Audit
{
    public class CashReceiptVoucherPLDAudit
    {
        public static BusinessEntities.AuditCollection Audit(BusinessEntities.CashReceiptVoucherPLD cashreceiptvoucherpld, BusinessEntities.CashReceiptVoucherPLD cashreceiptvoucherpldOld)
        {
            var auditCollections = new BusinessEntities.AuditCollection();
            var audit = new BusinessEntities.Audit();

            // For example, a voucher id changing from 10 to 12 gives field
            // "cash_receipt_voucher_id", old "10", new "12".
            if (cashreceiptvoucherpld.mCashReceiptVoucherId != cashreceiptvoucherpldOld.mCashReceiptVoucherId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherpld);
                audit.mField = "cash_receipt_voucher_id";
                audit.mOldValue = cashreceiptvoucherpldOld.mCashReceiptVoucherId.ToString();
                audit.mNewValue = cashreceiptvoucherpld.mCashReceiptVoucherId.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherpld.mPayeeInformationLedgerDetailsId != cashreceiptvoucherpldOld.mPayeeInformationLedgerDetailsId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherpld);
                audit.mField = "payee_information_ledger_details_id";
                audit.mOldValue = cashreceiptvoucherpldOld.mPayeeInformationLedgerDetailsId.ToString();
                audit.mNewValue = cashreceiptvoucherpld.mPayeeInformationLedgerDetailsId.ToString();
                auditCollections.Add(audit);
            }

            return auditCollections;
        }

        /// <summary>
        /// The old object's mId is never read, so nothing here checks that both arguments describe
        /// the same row. Every entry is marked Update.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.CashReceiptVoucherPLD cashreceiptvoucherpld)
        {
            audit.mUserFullName = cashreceiptvoucherpld.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CashReceiptVoucherPLD;
            audit.mRowId = cashreceiptvoucherpld.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
