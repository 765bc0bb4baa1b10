/*
 * Builds field-level Update audit entries for one acknowledgement receipt detail line by comparing
 * its edited and stored versions. Audit checks seven fields in a fixed order. For each field that
 * differs, it adds an entry whose common data comes from LoadCommonData and whose old and new
 * values are the fields' ToString text. Unlike the header audit, it saves no notifications and
 * coalesces no nulls.
 */
namespace Vellaza.Solrenex.Audit
{
    public class AcknowledgementReceiptDetailAudit
    {
        /// <summary>
        /// Both arguments are dereferenced at the first comparison, so neither may be null. The
        /// result is empty, not null, when nothing differs, and its entries follow the order of the
        /// checks below.
        /// </summary>
        public static BusinessEntities.AuditCollection Audit(
            BusinessEntities.AcknowledgementReceiptDetail acknowledgementreceiptdetail,
            BusinessEntities.AcknowledgementReceiptDetail acknowledgementreceiptdetailOld)
        {
            var acl = new BusinessEntities.AuditCollection();
            var auditItem = new BusinessEntities.Audit();

            // Moving a line to a different parent receipt is recorded like any other field. The
            // entry is filed under the detail's own row id, not under the receipt's.
            if (acknowledgementreceiptdetail.mAcknowledgementReceiptId != acknowledgementreceiptdetailOld.mAcknowledgementReceiptId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceiptdetail);

                auditItem.mField = "acknowledgement_receipt_id";
                auditItem.mOldValue = acknowledgementreceiptdetailOld.mAcknowledgementReceiptId.ToString();
                auditItem.mNewValue = acknowledgementreceiptdetail.mAcknowledgementReceiptId.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceiptdetail.mAccountsReceivableId != acknowledgementreceiptdetailOld.mAccountsReceivableId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceiptdetail);

                auditItem.mField = "accounts_receivable_id";
                auditItem.mOldValue = acknowledgementreceiptdetailOld.mAccountsReceivableId.ToString();
                auditItem.mNewValue = acknowledgementreceiptdetail.mAccountsReceivableId.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceiptdetail.mAccountsReceivableDetailId != acknowledgementreceiptdetailOld.mAccountsReceivableDetailId)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceiptdetail);

                auditItem.mField = "accounts_receivable_detail_id";
                auditItem.mOldValue = acknowledgementreceiptdetailOld.mAccountsReceivableDetailId.ToString();
                auditItem.mNewValue = acknowledgementreceiptdetail.mAccountsReceivableDetailId.ToString();

                acl.Add(auditItem);
            }

            // Amounts are compared with != and stored through their default ToString. Each changed
            // amount becomes its own entry. Example: amount_paid going from 1000 to 750 while
            // balance goes from 0 to 250 yields two entries, amount_paid first and then balance,
            // holding "1000"/"750" and "0"/"250".
            if (acknowledgementreceiptdetail.mInvoiceAmount != acknowledgementreceiptdetailOld.mInvoiceAmount)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceiptdetail);

                auditItem.mField = "invoice_amount";
                auditItem.mOldValue = acknowledgementreceiptdetailOld.mInvoiceAmount.ToString();
                auditItem.mNewValue = acknowledgementreceiptdetail.mInvoiceAmount.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceiptdetail.mEwtAmount != acknowledgementreceiptdetailOld.mEwtAmount)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceiptdetail);

                auditItem.mField = "ewt_amount";
                auditItem.mOldValue = acknowledgementreceiptdetailOld.mEwtAmount.ToString();
                auditItem.mNewValue = acknowledgementreceiptdetail.mEwtAmount.ToString();

                acl.Add(auditItem);
            }

            if (acknowledgementreceiptdetail.mAmountPaid != acknowledgementreceiptdetailOld.mAmountPaid)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceiptdetail);

                auditItem.mField = "amount_paid";
                auditItem.mOldValue = acknowledgementreceiptdetailOld.mAmountPaid.ToString();
                auditItem.mNewValue = acknowledgementreceiptdetail.mAmountPaid.ToString();

                acl.Add(auditItem);
            }

            // balance is checked last, so when it changes its entry always comes after any amount
            // entries from the same call.
            if (acknowledgementreceiptdetail.mBalance != acknowledgementreceiptdetailOld.mBalance)
            {
                auditItem = new BusinessEntities.Audit();
                LoadCommonData(ref auditItem, acknowledgementreceiptdetail);

                auditItem.mField = "balance";
                auditItem.mOldValue = acknowledgementreceiptdetailOld.mBalance.ToString();
                auditItem.mNewValue = acknowledgementreceiptdetail.mBalance.ToString();

                acl.Add(auditItem);
            }

            // The returned collection holds only entries for the changed fields.
            return acl;
        }

        /// <summary>
        /// Stamps each entry with the edited detail's user id and full name, the
        /// AcknowledgementReceiptDetails table id narrowed to short, the detail's mId as the row
        /// id, and the Update action narrowed to byte. It sets no field name or values, so the
        /// caller must assign those.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.AcknowledgementReceiptDetail acknowledgementreceiptdetail)
        {
            audit.mUserId = acknowledgementreceiptdetail.mUserId;
            audit.mUserFullName = acknowledgementreceiptdetail.mUserFullName;
            audit.mTableId = (short)BusinessEntities.AuditTable.AcknowledgementReceiptDetails;
            audit.mRowId = acknowledgementreceiptdetail.mId;
            audit.mActionId = (byte)BusinessEntities.ActionType.Update;
        }
    }
}
