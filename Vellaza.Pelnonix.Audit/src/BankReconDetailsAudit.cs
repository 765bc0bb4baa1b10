/*
 * Records the column-level changes to one line of a bank reconciliation. Audit compares twelve
 * fields of the new record with the old one, in a fixed order. Each field that differs becomes a
 * new entry, which LoadCommonData stamps with the user, the table, the row and the Update action.
 * The entry then receives the column name and both values as text. The caller receives one entry
 * per changed field, in check order, or an empty collection when the two records match.
 */
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class BankReconDetailsAudit
    {
        /// <summary>
        /// Neither record may be null. Example: if a line is marked cleared and given a cleared
        /// date in the same edit, the result has two entries, cleared first and cleared_date
        /// second, because the checks run in that order.
        /// </summary>
        public static AuditCollection Audit(BankReconDetails bankrecondetails, BankReconDetails bankrecondetailsOld)
        {
            var audits = new AuditCollection();
            var audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

            // A change of bank_recon_id is logged like any other column, so moving a line to
            // another reconciliation shows up as one entry with the old and new parent ids.
            if (bankrecondetails.mBankReconId != bankrecondetailsOld.mBankReconId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "bank_recon_id";
                audit.mOldValue = bankrecondetailsOld.mBankReconId.ToString();
                audit.mNewValue = bankrecondetails.mBankReconId.ToString();
                audits.Add(audit);
            }
            // The reference id and reference table are compared independently. If a line is
            // re-pointed to a row with the same id in another table, only ref_table is logged.
            if (bankrecondetails.mRefId != bankrecondetailsOld.mRefId)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "ref_id";
                audit.mOldValue = bankrecondetailsOld.mRefId.ToString();
                audit.mNewValue = bankrecondetails.mRefId.ToString();
                audits.Add(audit);
            }
            if (bankrecondetails.mRefTable != bankrecondetailsOld.mRefTable)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "ref_table";
                audit.mOldValue = bankrecondetailsOld.mRefTable.ToString();
                audit.mNewValue = bankrecondetails.mRefTable.ToString();
                audits.Add(audit);
            }
            if (bankrecondetails.mRefNo != bankrecondetailsOld.mRefNo)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "ref_no";
                audit.mOldValue = bankrecondetailsOld.mRefNo.ToString();
                audit.mNewValue = bankrecondetails.mRefNo.ToString();
                audits.Add(audit);
            }
            // The transaction date's text form comes from its type's ToString, so its format
            // follows that type and, when culture-aware, the current culture.
            if (bankrecondetails.mTransactionDate != bankrecondetailsOld.mTransactionDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "transaction_date";
                audit.mOldValue = bankrecondetailsOld.mTransactionDate.ToString();
                audit.mNewValue = bankrecondetails.mTransactionDate.ToString();
                audits.Add(audit);
            }
            if (bankrecondetails.mCheckNo != bankrecondetailsOld.mCheckNo)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "check_no";
                audit.mOldValue = bankrecondetailsOld.mCheckNo.ToString();
                audit.mNewValue = bankrecondetails.mCheckNo.ToString();
                audits.Add(audit);
            }
            if (bankrecondetails.mPayeeInformationName != bankrecondetailsOld.mPayeeInformationName)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "payee_information_name";
                audit.mOldValue = bankrecondetailsOld.mPayeeInformationName.ToString();
                audit.mNewValue = bankrecondetails.mPayeeInformationName.ToString();
                audits.Add(audit);
            }
            if (bankrecondetails.mRemarks != bankrecondetailsOld.mRemarks)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "remarks";
                audit.mOldValue = bankrecondetailsOld.mRemarks.ToString();
                audit.mNewValue = bankrecondetails.mRemarks.ToString();
                audits.Add(audit);
            }
            // The normal balance and the amount are separate checks. Example: amount 250 to 275
            // with the normal balance unchanged gives one entry, amount, old "250", new "275".
            if (bankrecondetails.mNormalBalance != bankrecondetailsOld.mNormalBalance)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "normal_balance";
                audit.mOldValue = bankrecondetailsOld.mNormalBalance.ToString();
                audit.mNewValue = bankrecondetails.mNormalBalance.ToString();
                audits.Add(audit);
            }
            if (bankrecondetails.mAmount != bankrecondetailsOld.mAmount)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "amount";
                audit.mOldValue = bankrecondetailsOld.mAmount.ToString();
                audit.mNewValue = bankrecondetails.mAmount.ToString();
                audits.Add(audit);
            }
            // The cleared flag and the cleared date are compared on their own, so clearing a line
            // without setting a date produces only the cleared entry.
            if (bankrecondetails.mCleared != bankrecondetailsOld.mCleared)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "cleared";
                audit.mOldValue = bankrecondetailsOld.mCleared.ToString();
                audit.mNewValue = bankrecondetails.mCleared.ToString();
                audits.Add(audit);
            }
            // This is the last check, so when the cleared date changes it is always the final
            // entry in the list.
            if (bankrecondetails.mClearedDate != bankrecondetailsOld.mClearedDate)
            {
                audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref audit, bankrecondetails);
                audit.mField = "cleared_date";
                audit.mOldValue = bankrecondetailsOld.mClearedDate.ToString();
                audit.mNewValue = bankrecondetails.mClearedDate.ToString();
                audits.Add(audit);
            }
            return audits;
        }
        /// <summary>
        /// Fills the shared columns on a fresh entry. The user and row id come from the new record,
        /// and the table id is the bank-reconciliation-details table value cast to int. The action
        /// is always Update, so every entry built here describes an edit.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, BankReconDetails bankrecondetails)
        {
            audit.mUserFullName = bankrecondetails.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_BankReconDetails;
            audit.mRowId = bankrecondetails.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
