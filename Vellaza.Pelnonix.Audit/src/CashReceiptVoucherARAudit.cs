using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    /// Builds audit entries for the link between a cash receipt voucher and a receivable by
    /// comparing a new and an old copy field by field.
    /// </summary>
    public class CashReceiptVoucherARAudit
    {
        /// <summary>
        /// Returns one entry per differing field, in the order of the checks below. If no field
        /// differs, the collection is empty rather than null.
        /// </summary>
        public static AuditCollection Audit(CashReceiptVoucherAR cashreceiptvoucherap, CashReceiptVoucherAR cashreceiptvoucherapOld)
        {
            AuditCollection lstAudit = new AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (cashreceiptvoucherap.mCashReceiptVoucherId != cashreceiptvoucherapOld.mCashReceiptVoucherId)
            {
                // Each changed field gets a fresh instance, so each added entry keeps its own
                // field name and values.
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherap);
                audit.mField = "cash_receipt_voucher_id";
                audit.mOldValue = cashreceiptvoucherapOld.mCashReceiptVoucherId.ToString();
                audit.mNewValue = cashreceiptvoucherap.mCashReceiptVoucherId.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucherap.mAccountsReceivableId != cashreceiptvoucherapOld.mAccountsReceivableId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherap);
                audit.mField = "accounts_receivable_id";
                audit.mOldValue = cashreceiptvoucherapOld.mAccountsReceivableId.ToString();
                audit.mNewValue = cashreceiptvoucherap.mAccountsReceivableId.ToString();
                lstAudit.Add(audit);
            }

            if (cashreceiptvoucherap.mAccountsReceivableDetailsId != cashreceiptvoucherapOld.mAccountsReceivableDetailsId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvoucherap);
                audit.mField = "accounts_receivable_details_id";
                audit.mOldValue = cashreceiptvoucherapOld.mAccountsReceivableDetailsId.ToString();
                audit.mNewValue = cashreceiptvoucherap.mAccountsReceivableDetailsId.ToString();
                lstAudit.Add(audit);
            }

            return lstAudit;

        }

        /// <summary>
        /// Fills the fields shared by every entry from the new copy. The table id differs from the
        /// voucher auditor's, while the action code is the same.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, CashReceiptVoucherAR cashreceiptvoucherap)
        {
            audit.mUserFullName = cashreceiptvoucherap.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CashReceiptVoucherAR;
            audit.mRowId = cashreceiptvoucherap.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
