/*
 * Compares an edited payment voucher PLD record with its prior copy and returns one update audit
 * record for each of its two checked fields that changed: the voucher id and the payee information
 * ledger details id. Each record first gets its shared user, table, row and action data from
 * LoadCommonData, then its own field name and its old and new values as text.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
    using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

    public class PaymentVoucherPLDAudit
    {
        public static AuditCollection Audit(PaymentVoucherPLD paymentvoucherpld, PaymentVoucherPLD paymentvoucherpldOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();
             
            if (paymentvoucherpld.mPaymentVoucherId != paymentvoucherpldOld.mPaymentVoucherId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpld);
                    audit.mField="payment_voucher_id";
                audit.mOldValue = paymentvoucherpldOld.mPaymentVoucherId.ToString() ;
                audit.mNewValue = paymentvoucherpld.mPaymentVoucherId.ToString();
                audits.Add(audit);
            }
            if (paymentvoucherpld.mPayeeInformationLedgerDetailsId != paymentvoucherpldOld.mPayeeInformationLedgerDetailsId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, paymentvoucherpld);
                    audit.mField="payee_information_ledger_details_id";
                audit.mOldValue = paymentvoucherpldOld.mPayeeInformationLedgerDetailsId.ToString() ;
                audit.mNewValue = paymentvoucherpld.mPayeeInformationLedgerDetailsId.ToString();
                audits.Add(audit);
            }


            return audits;
        }

        /// <summary>
        /// Tags each record with the new copy's user name and row id, the PLD table id from Tables,
        /// and the Update action.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PaymentVoucherPLD paymentvoucherpld)
        {
            audit.mUserFullName = paymentvoucherpld.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentVoucherPLD;
            audit.mRowId = paymentvoucherpld.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }

}
