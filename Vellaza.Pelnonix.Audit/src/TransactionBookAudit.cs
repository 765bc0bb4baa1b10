/*
 * Builds the change log for an edited transaction book by comparing a new copy with an old one,
 * member by member. Audit checks four members in a fixed order. For each member that differs, it
 * creates a record, lets LoadCommonData stamp the shared identity data onto it, and then sets the
 * field label and both values as strings. The returned collection holds one record per changed
 * member, in check order, and is empty when nothing differs.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class TransactionBookAudit
    {
        /// <summary>
        /// Both arguments are read without checks, so neither may be null. The new copy, not the
        /// old one, supplies the row id and user name for every record. Example: if only mName and
        /// mRemarks differ, the result holds two records, name then remarks.
        /// </summary>
        public static AuditCollection Audit(TransactionBook transactionbook, TransactionBook transactionbookOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            if (transactionbook.mModuleType != transactionbookOld.mModuleType)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbook);
                audit.mField = "module_type";
                audit.mOldValue = transactionbookOld.mModuleType.ToString();
                audit.mNewValue = transactionbook.mModuleType.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbook.mName != transactionbookOld.mName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbook);
                audit.mField = "name";
                audit.mOldValue = transactionbookOld.mName.ToString();
                audit.mNewValue = transactionbook.mName.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbook.mRemarks != transactionbookOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbook);
                audit.mField = "remarks";
                audit.mOldValue = transactionbookOld.mRemarks.ToString();
                audit.mNewValue = transactionbook.mRemarks.ToString();
                auditCollection.Add(audit);
            }
            if (transactionbook.mCheckIfDollar != transactionbookOld.mCheckIfDollar)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, transactionbook);
                audit.mField = "check_if_dollar";
                audit.mOldValue = transactionbookOld.mCheckIfDollar.ToString();
                audit.mNewValue = transactionbook.mCheckIfDollar.ToString();
                auditCollection.Add(audit);
            }
            

            return auditCollection;
        }
        /// <summary>
        /// Fills the members that every record from this class shares. The table and action
        /// constants are cast to int, and the row id and user name come from the book passed in.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, TransactionBook transactionbook)
        {
            audit.mUserFullName = transactionbook.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Enums.Table.TransactionBook;
            audit.mRowId = transactionbook.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
