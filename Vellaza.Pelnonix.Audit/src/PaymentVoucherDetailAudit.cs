/*
 * Compares an edited payment voucher detail with its prior copy and turns each changed field into
 * an update audit record. Audit checks eight fields in a fixed order. For every field that
 * differs, it builds a record whose shared data comes from LoadCommonData and then sets the field
 * name and the old and new values as text itself. The returned collection is empty when nothing
 * changed, and otherwise holds one record per changed field, in check order.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
    using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

    public class PaymentVoucherDetailAudit
    {
        /// <summary>
        /// Both arguments must be non-null, since fields are read from each. The old copy supplies
        /// mOldValue, and the new copy supplies mNewValue along with the row and user data. For
        /// example, if amount goes from 100 to 150 and nothing else changes, the result is one
        /// record with field amount, old value 100 and new value 150.
        /// </summary>
        public static AuditCollection Audit(PaymentVoucherDetail paymentvoucherdetail, PaymentVoucherDetail paymentvoucherdetailOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();
             
            if (paymentvoucherdetail.mPaymentVoucherId != paymentvoucherdetailOld.mPaymentVoucherId)
            {
                // A fresh instance for each change keeps every added record separate from those
                // already in the collection.
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="payment_voucher_id";
                audit.mOldValue = paymentvoucherdetailOld.mPaymentVoucherId.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mPaymentVoucherId.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherdetail.mChartOfAccountId != paymentvoucherdetailOld.mChartOfAccountId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="chart_of_account_id";
                audit.mOldValue = paymentvoucherdetailOld.mChartOfAccountId.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mChartOfAccountId.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherdetail.mNormalBalance != paymentvoucherdetailOld.mNormalBalance)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="normal_balance";
                audit.mOldValue = paymentvoucherdetailOld.mNormalBalance.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mNormalBalance.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherdetail.mAmount != paymentvoucherdetailOld.mAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="amount";
                audit.mOldValue = paymentvoucherdetailOld.mAmount.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mAmount.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherdetail.mAmountPhp != paymentvoucherdetailOld.mAmountPhp)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="amount_php";
                audit.mOldValue = paymentvoucherdetailOld.mAmountPhp.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mAmountPhp.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherdetail.mRemarks != paymentvoucherdetailOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="remarks";
                audit.mOldValue = paymentvoucherdetailOld.mRemarks.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mRemarks.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherdetail.mIsCancelled != paymentvoucherdetailOld.mIsCancelled)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="is_cancelled";
                audit.mOldValue = paymentvoucherdetailOld.mIsCancelled.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mIsCancelled.ToString();
                audits.Add(audit);
            }
            // Check amount is logged as its own field, separate from amount and amount_php, so
            // changing several amounts at once yields one record for each.
            if (paymentvoucherdetail.mCheckAmount != paymentvoucherdetailOld.mCheckAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherdetail);
                    audit.mField="check_amount";
                audit.mOldValue = paymentvoucherdetailOld.mCheckAmount.ToString() ;
                audit.mNewValue = paymentvoucherdetail.mCheckAmount.ToString();
                audits.Add(audit);
            }


            return audits;
        }

        /// <summary>
        /// Fills the data shared by every record from this class. The user name and row id come
        /// from the new copy, the table id is the detail table's entry in Tables cast to int, and
        /// the action is always Update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PaymentVoucherDetail paymentvoucherdetail)
        {
            audit.mUserFullName = paymentvoucherdetail.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentVoucherDetail;
            // The row id is read from the new copy, so that copy must carry the id of the row
            // being edited.
            audit.mRowId = paymentvoucherdetail.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }

}
