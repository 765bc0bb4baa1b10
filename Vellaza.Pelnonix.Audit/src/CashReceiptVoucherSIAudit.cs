/*
 * Compares a new CashReceiptVoucherSI with its old copy across six fields and returns one audit
 * entry for each field that differs. Audit checks them in a fixed order, so the entries appear in
 * that order. It records the snake_case field name and the old and new values as ToString text.
 * LoadCommonData adds the user, table, row and Update action from the new object. When nothing
 * differs, the collection comes back empty. A null argument throws on the first field read.
 */
namespace Vellaza.Pelnonix.Audit
{
    public class CashReceiptVoucherSIAudit
    {
        public static BusinessEntities.AuditCollection Audit(BusinessEntities.CashReceiptVoucherSI cashreceiptvouchersi, BusinessEntities.CashReceiptVoucherSI cashreceiptvouchersiOld)
        {
            var auditCollections = new BusinessEntities.AuditCollection();
            var audit = new BusinessEntities.Audit();

            // For example, a receiving id changing from 3 to 4 while every other field is
            // unchanged gives one entry: field "receiving_id", old "3", new "4".
            if (cashreceiptvouchersi.mCashReceiptVoucherId != cashreceiptvouchersiOld.mCashReceiptVoucherId)
            {
                // A new Audit for each changed field keeps the entries apart. If Audit is a
                // reference type, reusing the earlier instance would make every entry hold the
                // last field's data.
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchersi);
                audit.mField = "cash_receipt_voucher_id";
                audit.mOldValue = cashreceiptvouchersiOld.mCashReceiptVoucherId.ToString();
                audit.mNewValue = cashreceiptvouchersi.mCashReceiptVoucherId.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvouchersi.mReceivingId != cashreceiptvouchersiOld.mReceivingId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchersi);
                audit.mField = "receiving_id";
                audit.mOldValue = cashreceiptvouchersiOld.mReceivingId.ToString();
                audit.mNewValue = cashreceiptvouchersi.mReceivingId.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvouchersi.mReceivingDetailId != cashreceiptvouchersiOld.mReceivingDetailId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchersi);
                audit.mField = "receiving_detail_id";
                audit.mOldValue = cashreceiptvouchersiOld.mReceivingDetailId.ToString();
                audit.mNewValue = cashreceiptvouchersi.mReceivingDetailId.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvouchersi.mSawtTransaction != cashreceiptvouchersiOld.mSawtTransaction)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchersi);
                // The field name is a literal and is not taken from the member. Renaming
                // mSawtTransaction would leave "sawt_transaction" as the recorded text.
                audit.mField = "sawt_transaction";
                audit.mOldValue = cashreceiptvouchersiOld.mSawtTransaction.ToString();
                audit.mNewValue = cashreceiptvouchersi.mSawtTransaction.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvouchersi.mSalesType != cashreceiptvouchersiOld.mSalesType)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchersi);
                audit.mField = "sales_type";
                audit.mOldValue = cashreceiptvouchersiOld.mSalesType.ToString();
                audit.mNewValue = cashreceiptvouchersi.mSalesType.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvouchersi.mAtcCodeId != cashreceiptvouchersiOld.mAtcCodeId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchersi);
                audit.mField = "atc_code_id";
                audit.mOldValue = cashreceiptvouchersiOld.mAtcCodeId.ToString();
                audit.mNewValue = cashreceiptvouchersi.mAtcCodeId.ToString();
                auditCollections.Add(audit);
            }

            return auditCollections;
        }

        /// <summary>
        /// Passing by ref means these assignments reach the caller's variable whether Audit is a
        /// class or a struct. The row id and user name come only from the new object, and the old
        /// object's mId is never read.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.CashReceiptVoucherSI cashreceiptvouchersi)
        {
            audit.mUserFullName = cashreceiptvouchersi.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CashReceiptVoucherSI;
            audit.mRowId = cashreceiptvouchersi.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
