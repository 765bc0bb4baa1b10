/*
 * Business-layer access to transaction prefixes, exposed to data-bound controls through the
 * DataObject attributes. Every read goes through TransactionPrefixDB; the full GetList overload
 * can also sort the result in memory with a private comparer and page it with Skip/Take. Save and
 * Delete call the data layer and write audit records. For updates, the audit step reads the stored
 * row before it is overwritten; for inserts, auditing waits until the new id is known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    [DataObject]
    public static class TransactionPrefixManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static TransactionPrefixCollection GetList()
        {
            TransactionPrefixCriteria transactionprefixCriteria = new TransactionPrefixCriteria();
            // The values -1, -1 turn paging off, so the caller gets every row that matches an
            // empty criteria.
            return GetList(transactionprefixCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionPrefixCollection GetList(string sortExpression)
        {
            TransactionPrefixCriteria transactionprefixCriteria = new TransactionPrefixCriteria();
            return GetList(transactionprefixCriteria, sortExpression, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionPrefixCollection GetList(int startRowIndex, int maximumRows)
        {
            TransactionPrefixCriteria transactionprefixCriteria = new TransactionPrefixCriteria();
            return GetList(transactionprefixCriteria, string.Empty, startRowIndex, maximumRows);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionPrefixCollection GetList(TransactionPrefixCriteria transactionprefixCriteria)
        {
            return GetList(transactionprefixCriteria, string.Empty, -1, -1);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionPrefixCollection GetList(TransactionPrefixCriteria transactionprefixCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Sorting and paging both happen in memory after the query, so the data layer always
            // returns every match.
            TransactionPrefixCollection transactionprefixCollection = TransactionPrefixDB.GetList(transactionprefixCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
            {
                transactionprefixCollection.Sort(new TransactionPrefixComparer(sortExpression));
            }
            // Paging needs both a non-negative start and a positive size. For example, (10, 5)
            // returns sorted rows 10 to 14, while -1 or 0 returns the whole collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new TransactionPrefixCollection(transactionprefixCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return transactionprefixCollection;
        }

        /// <summary>
        /// Counts matching rows in the data layer and ignores sorting and paging, so it matches an
        /// unpaged GetList with the same criteria.
        /// </summary>
        public static int SelectCountForGetList(TransactionPrefixCriteria transactionprefixCriteria)
        {
            return TransactionPrefixDB.SelectCountForGetList(transactionprefixCriteria);
        }
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionPrefix GetItem(int id)
        {
            return TransactionPrefixDB.GetItem(id);
        }

        /// <summary>
        /// Only the column names REMARKS and FIELD are recognised, in any case. Both sort on
        /// mRemarks. Any other column makes every pair compare equal.
        /// </summary>
        private class TransactionPrefixComparer : IComparer<TransactionPrefix>
        {
            private string _sortColumn;
            private bool _reverse = false;
            public TransactionPrefixComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // An empty expression falls back to this default. Its column, field_name,
                    // matches no case in Compare.
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Removes the five-character " desc" suffix. For example, "Remarks desc"
                    // becomes column "Remarks" with _reverse set to true.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }
            public int Compare(TransactionPrefix x, TransactionPrefix y)
            {
                int compareResult = 0;
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        compareResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                int reverseMultiplier = 1;
                if (_reverse)
                {
                    reverseMultiplier = -1;
                }
                // Multiplying by -1 reverses the ordinary ordinal, case-insensitive comparison for
                // descending sorts.
                return compareResult * reverseMultiplier;
            }
        }
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(TransactionPrefix myTransactionPrefix)
        {
            // Validation must pass first, and nothing is written or audited for an invalid object.
            if (myTransactionPrefix.Validate() == false)
            {
                throw new InvalidSaveOperationException("Can't save an invalid transactionprefix. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress runs the audit and save calls outside any ambient transaction, so the audit
            // writes do not roll back with a caller's transaction.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero mId means an update. The audit runs before the save so it can still
                // read the old stored values.
                if (myTransactionPrefix.mId != 0) AuditUpdate(myTransactionPrefix);
                int id = TransactionPrefixDB.Save(myTransactionPrefix);
                // Insert auditing comes after the save because it needs the id the data layer
                // returns.
                if (myTransactionPrefix.mId == 0) AuditInsert(myTransactionPrefix, id);
                // Writes the new id back into the object, so a later Save of the same instance is
                // treated as an update.
                myTransactionPrefix.mId = id; transactionScope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(TransactionPrefix myTransactionPrefix)
        {
            // Returns the deleted id only when the data layer reports success; otherwise it
            // returns 0 and writes no audit record.
            if (TransactionPrefixDB.Delete(myTransactionPrefix.mId))
            {
                AuditDelete(myTransactionPrefix);
                return myTransactionPrefix.mId;
            }
            return 0;
        }

        private static void AuditInsert(TransactionPrefix myTransactionPrefix, int id)
        {
            AuditManager.AuditInsert(false, myTransactionPrefix.mUserFullName, (int)Audit.Entity.TransactionPrefix, id, "Insert");
        }

        private static void AuditDelete(TransactionPrefix myTransactionPrefix)
        {
            AuditManager.AuditDelete(false, myTransactionPrefix.mUserFullName, (int)Audit.Entity.TransactionPrefix, myTransactionPrefix.mId, "Delete");
        }

        private static void AuditUpdate(TransactionPrefix myTransactionPrefix)
        {
            // Loads the stored copy so TransactionPrefixAudit can compare old and new values.
            TransactionPrefix oldTransactionPrefix = TransactionPrefixManager.GetItem(myTransactionPrefix.mId);
            AuditCollection auditCollection = TransactionPrefixAudit.Audit(myTransactionPrefix, oldTransactionPrefix);
            // A null result means no audit entries are saved; otherwise each entry is saved on its
            // own.
            if (auditCollection != null)
                foreach (Vellaza.Pelnonix.BusinessEntities.Audit audit in auditCollection)
                {
                   AuditManager.AuditSave(false, audit);
                }
        }
    }
}
