/*
 * Records which date and author members changed when a transaction close entry is edited. Audit
 * compares four members of a new and an old TransactionClose in a fixed order. For each mismatch
 * it builds a record through LoadCommonData and then adds the member's label with its old and new
 * values as text. The result lists one record per changed member and is empty when none differ.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class TransactionCloseAudit
    {
        /// <summary>
        /// Both copies must be non-null. Date members are logged through ToString, so the recorded
        /// text depends on that call's output for the member's type.
        /// </summary>
        public static AuditCollection Audit(TransactionClose transactionclose, TransactionClose transactioncloseOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            if (transactionclose.mDateCreated != transactioncloseOld.mDateCreated)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionclose);
                audit.mField = "date_created";
                audit.mOldValue = transactioncloseOld.mDateCreated.ToString();
                audit.mNewValue = transactionclose.mDateCreated.ToString();
                auditCollection.Add(audit);
            }
            if (transactionclose.mEncodedBy != transactioncloseOld.mEncodedBy)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionclose);
                audit.mField = "encoded_by";
                audit.mOldValue = transactioncloseOld.mEncodedBy.ToString();
                audit.mNewValue = transactionclose.mEncodedBy.ToString();
                auditCollection.Add(audit);
            }
            if (transactionclose.mStartDate != transactioncloseOld.mStartDate)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionclose);
                audit.mField = "start_date";
                audit.mOldValue = transactioncloseOld.mStartDate.ToString();
                audit.mNewValue = transactionclose.mStartDate.ToString();
                auditCollection.Add(audit);
            }
            // Example: changing only the end date gives a single end_date record. Changing both
            // start and end gives two records, start_date first.
            if (transactionclose.mEndDate != transactioncloseOld.mEndDate)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionclose);
                audit.mField = "end_date";
                audit.mOldValue = transactioncloseOld.mEndDate.ToString();
                audit.mNewValue = transactionclose.mEndDate.ToString();
                auditCollection.Add(audit);
            }
            

            return auditCollection;
        }
        /// <summary>
        /// Row id and user name come from the new copy; the table and action values are constants
        /// cast to int.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, TransactionClose transactionclose)
        {
            audit.mUserFullName = transactionclose.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Enums.Table.TransactionClose;
            audit.mRowId = transactionclose.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
