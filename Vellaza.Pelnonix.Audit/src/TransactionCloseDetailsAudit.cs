/*
 * Logs changes to the two id members of a transaction close detail. Audit compares
 * mTransactionCloseId and then mGjId of a new and an old copy. For each that differs, it adds a
 * record stamped by LoadCommonData with the table, row id, user and update action. At most two
 * records result, and none if both ids match.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class TransactionCloseDetailsAudit
    {
        /// <summary>
        /// Both arguments are read directly, so neither may be null. Ids are stored as their
        /// ToString text.
        /// </summary>
        public static AuditCollection Audit(TransactionCloseDetails transactionclosedetails, TransactionCloseDetails transactionclosedetailsOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            if (transactionclosedetails.mTransactionCloseId != transactionclosedetailsOld.mTransactionCloseId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionclosedetails);
                audit.mField = "transaction_close_id";
                audit.mOldValue = transactionclosedetailsOld.mTransactionCloseId.ToString();
                audit.mNewValue = transactionclosedetails.mTransactionCloseId.ToString();
                auditCollection.Add(audit);
            }
            if (transactionclosedetails.mGjId != transactionclosedetailsOld.mGjId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionclosedetails);
                audit.mField = "gj_id";
                audit.mOldValue = transactionclosedetailsOld.mGjId.ToString();
                audit.mNewValue = transactionclosedetails.mGjId.ToString();
                auditCollection.Add(audit);
            }
            

            return auditCollection;
        }
        /// <summary>
        /// The TransactionCloseDetails table constant keeps these records apart from those of the
        /// parent close entry.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, TransactionCloseDetails transactionclosedetails)
        {
            audit.mUserFullName = transactionclosedetails.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Enums.Table.TransactionCloseDetails;
            audit.mRowId = transactionclosedetails.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
