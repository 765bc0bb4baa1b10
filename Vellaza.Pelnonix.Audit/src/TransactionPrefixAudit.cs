/*
 * Lists edits to a transaction prefix: its module prefix and its debit and credit account ids.
 * Audit compares a new and an old TransactionPrefix in that order. For each difference it builds a
 * record, which LoadCommonData fills with the shared identity data before the label and the
 * ToString values are set. The returned collection is empty when nothing changed and otherwise
 * holds up to three records.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class TransactionPrefixAudit
    {
        /// <summary>
        /// Neither argument may be null. Example: swapping the debit and credit accounts yields two
        /// records, debit_account_id then credit_account_id, each showing the exchanged values.
        /// </summary>
        public static AuditCollection Audit(TransactionPrefix transactionprefix, TransactionPrefix transactionprefixOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            if (transactionprefix.mModulePrefix != transactionprefixOld.mModulePrefix)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionprefix);
                audit.mField = "module_prefix";
                audit.mOldValue = transactionprefixOld.mModulePrefix.ToString();
                audit.mNewValue = transactionprefix.mModulePrefix.ToString();
                auditCollection.Add(audit);
            }
            if (transactionprefix.mDebitAccountId != transactionprefixOld.mDebitAccountId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionprefix);
                audit.mField = "debit_account_id";
                audit.mOldValue = transactionprefixOld.mDebitAccountId.ToString();
                audit.mNewValue = transactionprefix.mDebitAccountId.ToString();
                auditCollection.Add(audit);
            }
            if (transactionprefix.mCreditAccountId != transactionprefixOld.mCreditAccountId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionprefix);
                audit.mField = "credit_account_id";
                audit.mOldValue = transactionprefixOld.mCreditAccountId.ToString();
                audit.mNewValue = transactionprefix.mCreditAccountId.ToString();
                auditCollection.Add(audit);
            }
            

            return auditCollection;
        }
        /// <summary>
        /// Row id and user name are read from the new copy; the table and action constants are cast
        /// to int.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, TransactionPrefix transactionprefix)
        {
            audit.mUserFullName = transactionprefix.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Enums.Table.TransactionPrefix;
            audit.mRowId = transactionprefix.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
