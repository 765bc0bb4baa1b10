/*
 * Compares a new CashReceiptVoucherDetail with its old copy, field by field, and returns one audit
 * entry for each of eight fields whose values differ. Audit keeps the field names as snake_case
 * text and both values as ToString output. For every entry it calls LoadCommonData, which adds the
 * shared user, table, row and Update action, all taken from the new object. When the objects match
 * on all eight fields, the collection comes back empty. Members that are not checked, such as
 * mUserFullName, never produce an entry.
 */
namespace Vellaza.Pelnonix.Audit
{
    public class CashReceiptVoucherDetailAudit
    {
        public static BusinessEntities.AuditCollection Audit(BusinessEntities.CashReceiptVoucherDetail cashreceiptvoucherdetail, BusinessEntities.CashReceiptVoucherDetail cashreceiptvoucherdetailOld)
        {
            var auditCollections = new BusinessEntities.AuditCollection();
            var audit = new BusinessEntities.Audit();

            // The checks run in the order below, and the collection lists the changed fields in
            // that order. For example, amount going from 100 to 150 and is_cancelled going from
            // False to True gives two entries: "amount" first, then "is_cancelled".
            if (cashreceiptvoucherdetail.mCashReceiptVoucherId != cashreceiptvoucherdetailOld.mCashReceiptVoucherId)
            {
                // A new instance for each changed field keeps the entries apart. If Audit is a
                // reference type, reusing one object would leave every entry showing the last
                // field set.
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                audit.mField = "cash_receipt_voucher_id";
                audit.mOldValue = cashreceiptvoucherdetailOld.mCashReceiptVoucherId.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mCashReceiptVoucherId.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherdetail.mChartOfAccountId != cashreceiptvoucherdetailOld.mChartOfAccountId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = cashreceiptvoucherdetailOld.mChartOfAccountId.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mChartOfAccountId.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherdetail.mNormalBalance != cashreceiptvoucherdetailOld.mNormalBalance)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                audit.mField = "normal_balance";
                audit.mOldValue = cashreceiptvoucherdetailOld.mNormalBalance.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mNormalBalance.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherdetail.mAmount != cashreceiptvoucherdetailOld.mAmount)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                audit.mField = "amount";
                // If mAmount is a decimal or double, ToString with no arguments formats it by the
                // current culture. The same value can then be stored as different text under
                // different regional settings.
                audit.mOldValue = cashreceiptvoucherdetailOld.mAmount.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mAmount.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherdetail.mAmountPhp != cashreceiptvoucherdetailOld.mAmountPhp)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                audit.mField = "amount_php";
                audit.mOldValue = cashreceiptvoucherdetailOld.mAmountPhp.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mAmountPhp.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherdetail.mRemarks != cashreceiptvoucherdetailOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                // The stored field name is a hand-written literal, not taken from the member.
                // Renaming mRemarks would not change the "remarks" text that is recorded.
                audit.mField = "remarks";
                audit.mOldValue = cashreceiptvoucherdetailOld.mRemarks.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mRemarks.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherdetail.mIsCancelled != cashreceiptvoucherdetailOld.mIsCancelled)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                audit.mField = "is_cancelled";
                audit.mOldValue = cashreceiptvoucherdetailOld.mIsCancelled.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mIsCancelled.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvoucherdetail.mCheckAmount != cashreceiptvoucherdetailOld.mCheckAmount)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherdetail);
                audit.mField = "check_amount";
                audit.mOldValue = cashreceiptvoucherdetailOld.mCheckAmount.ToString();
                audit.mNewValue = cashreceiptvoucherdetail.mCheckAmount.ToString();
                auditCollections.Add(audit);
            }

            return auditCollections;
        }

        /// <summary>
        /// Because audit is passed by ref, these assignments reach the caller's variable whether
        /// Audit is a class or a struct. The action is Update whichever field changed, and the row
        /// id and user name come only from the new object.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.CashReceiptVoucherDetail cashreceiptvoucherdetail)
        {
            audit.mUserFullName = cashreceiptvoucherdetail.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CashReceiptVoucherDetail;
            audit.mRowId = cashreceiptvoucherdetail.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
