/*
 * Compares an edited payment voucher PO record with its prior copy and returns update audit
 * records for the changed fields among voucher id, receiving id, receiving detail id, purchases
 * type and posting type, in that order. LoadCommonData fills each record's user, table, row and
 * action before Audit sets the field name and the old and new values as text. If nothing differs,
 * the collection comes back empty.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
    using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

    public class PaymentVoucherPOAudit
    {
        /// <summary>
        /// Both copies must be non-null. If only the receiving detail id changes, say from 7 to 9,
        /// the result holds one record with field receiving_detail_id, old value 7 and new value 9.
        /// Changing the receiving id as well adds a receiving_id record ahead of it.
        /// </summary>
        public static AuditCollection Audit(PaymentVoucherPO paymentvoucherpo, PaymentVoucherPO paymentvoucherpoOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();
             
            if (paymentvoucherpo.mPaymentVoucherId != paymentvoucherpoOld.mPaymentVoucherId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpo);
                    audit.mField="payment_voucher_id";
                audit.mOldValue = paymentvoucherpoOld.mPaymentVoucherId.ToString() ;
                audit.mNewValue = paymentvoucherpo.mPaymentVoucherId.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherpo.mReceivingId != paymentvoucherpoOld.mReceivingId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpo);
                    audit.mField="receiving_id";
                audit.mOldValue = paymentvoucherpoOld.mReceivingId.ToString() ;
                audit.mNewValue = paymentvoucherpo.mReceivingId.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherpo.mReceivingDetailId != paymentvoucherpoOld.mReceivingDetailId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpo);
                    audit.mField="receiving_detail_id";
                audit.mOldValue = paymentvoucherpoOld.mReceivingDetailId.ToString() ;
                audit.mNewValue = paymentvoucherpo.mReceivingDetailId.ToString();
                audits.Add(audit);
            }
            // Purchases type and posting type are stored in the record as whatever their ToString
            // yields.
            if (paymentvoucherpo.mPurchasesType != paymentvoucherpoOld.mPurchasesType)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpo);
                    audit.mField="purchases_type";
                audit.mOldValue = paymentvoucherpoOld.mPurchasesType.ToString() ;
                audit.mNewValue = paymentvoucherpo.mPurchasesType.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherpo.mPostingType != paymentvoucherpoOld.mPostingType)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpo);
                    audit.mField="posting_type";
                audit.mOldValue = paymentvoucherpoOld.mPostingType.ToString() ;
                audit.mNewValue = paymentvoucherpo.mPostingType.ToString();
                audits.Add(audit);
            }


            return audits;
        }

        /// <summary>
        /// Supplies the shared record data: user name and row id from the new copy, the PO table id
        /// from Tables as int, and the Update action.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PaymentVoucherPO paymentvoucherpo)
        {
            audit.mUserFullName = paymentvoucherpo.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentVoucherPO;
            audit.mRowId = paymentvoucherpo.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }

}
