/*
 * Business-layer reads and writes for TransactionClose records, plus GetListCheck, which returns
 * whatever TransactionCloseDB finds for a given transaction date. Every GetList overload funnels
 * into one method that loads all matching rows and then sorts and pages them in memory. Save
 * validates the record and writes it inside a Suppress transaction scope; an update is audited by
 * comparing against the stored row before the write, and an insert is audited with the returned id
 * after it. Delete audits only a reported deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Bll
{
    [DataObject]
    public static class TransactionCloseManager
    {
        /// <summary>
        /// The date goes straight to the database layer; unlike GetList, this result is not sorted
        /// or paged here.
        /// </summary>
        public static TransactionCloseCollection GetListCheck(DateTime transaction_date)
{
    return TransactionCloseDB.GetListCheck(transaction_date);
 
}
   
        #region Select Method
        /// <summary>
        /// Marked as the default select method for data-source tools; it passes a new criteria
        /// object and no sort or paging.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static TransactionCloseCollection GetList()
        {
            TransactionCloseCriteria myTransactionCloseCriteria = new TransactionCloseCriteria();
            return GetList(myTransactionCloseCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseCollection GetList(string sortExpression)
        {
            TransactionCloseCriteria myTransactionCloseCriteria = new TransactionCloseCriteria();
            return GetList(myTransactionCloseCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseCollection GetList(int startRowIndex, int maximumRows)
        {
            TransactionCloseCriteria myTransactionCloseCriteria = new TransactionCloseCriteria();
            return GetList(myTransactionCloseCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseCollection GetList(TransactionCloseCriteria transactioncloseCriteria)
        {
            return GetList(transactioncloseCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionCloseCollection GetList(TransactionCloseCriteria transactioncloseCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The database returns the whole matching set, so sorting and paging below are done in
            // memory.
            TransactionCloseCollection myCollection = TransactionCloseDB.GetList(transactioncloseCriteria);
            
            if (!String.IsNullOrEmpty(sortExpression))
            {
                myCollection.Sort(new TransactionCloseComparer(sortExpression));
            }

            // Paging runs only for a start index of at least 0 and a page size above 0. Example: 5
            // and 5 return items 5 through 9.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new TransactionCloseCollection(myCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return myCollection;
        }

        /// <summary>
        /// Total rows for the criteria, counted at the database, for callers that show paged
        /// results.
        /// </summary>
        public static int SelectCountForGetList(TransactionCloseCriteria transactioncloseCriteria)
        {
            return TransactionCloseDB.SelectCountForGetList(transactioncloseCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionClose GetItem(int id)
        {
         
            return TransactionCloseDB.GetItem(id);
        } 
        #endregion

        #region Save
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(TransactionClose myTransactionClose)
        {
            // Invalid records are rejected with an exception before anything is written or
            // audited.
            if (!myTransactionClose.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid transactionclose. Please make sure Validate() returns true before you call Save.");
            }

            // The Suppress scope keeps this block out of any ambient transaction the caller
            // started.
            using (TransactionScope myTransactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The stored row is read for the update audit before the save overwrites it.
                if (myTransactionClose.mId != 0) AuditUpdate(myTransactionClose);
                int iRecordAffected = TransactionCloseDB.Save(myTransactionClose);
                // New records are audited after the save because the id exists only once the
                // database returns it; mId is still 0 at this point.
                if (myTransactionClose.mId==0) AuditInsert(myTransactionClose, iRecordAffected);

                // The object keeps the returned id, so the next Save is treated as an update.
                myTransactionClose.mId = iRecordAffected;
                myTransactionScope.Complete();
                
                return iRecordAffected;
            }         
        }
        #endregion

        #region Delete
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(TransactionClose myTransactionClose)
        {
            // Deletion is by mId. The audit and the id return happen only on a reported deletion;
            // otherwise the result is 0.
            if (TransactionCloseDB.Delete(myTransactionClose.mId))
            {
                AuditDelete(myTransactionClose);
                return myTransactionClose.mId;
            }

            return 0;
        }
        #endregion

        #region AuditPageTrail
        private static void AuditInsert(TransactionClose myTransactionClose,int id)
        {
            // Uses the id from the save, since the object's mId has not been set yet.
            AuditManager.AuditInsert(false, myTransactionClose.mUserFullName, (int)Tables.qaQt_TransactionClose, id, "Insert");
        }

        private static void AuditDelete(TransactionClose myTransactionClose)
        {            
            AuditManager.AuditDelete(false, myTransactionClose.mUserFullName, (int)Tables.qaQt_TransactionClose, myTransactionClose.mId, "Delete");
        }

        private static void AuditUpdate(TransactionClose myTransactionClose)
        {
            // Loads the stored record and diffs it against the new one through
            // TransactionCloseAudit, saving each entry; null means no entries.
            TransactionClose oldTransactionClose = TransactionCloseManager.GetItem(myTransactionClose.mId);
            AuditCollection myAuditCollection = TransactionCloseAudit.Audit(myTransactionClose, oldTransactionClose);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {                    
                    AuditManager.AuditSave(false,myAudit);
                }
            }
        }
        #endregion

        #region TransactionCloseComparer
        /// <summary>
        /// Compares records for GetList's sort, with a trailing " desc" reversing the order.
        /// </summary>
        private class TransactionCloseComparer : IComparer<TransactionClose>
        {
            private string _sortColumn;
            private bool _reverse;

            public TransactionCloseComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix match ignores case. Example: "Remarks desc" minus its last 5
                // characters gives "Remarks".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(TransactionClose x, TransactionClose y)
            {
                int comparisonResult = 0;
                // Only REMARKS and FIELD (in any case) produce a comparison; any other column
                // returns 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                            // Ordinal, case-insensitive compare of remarks, with nulls ordered
                            // first.
                            comparisonResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                            break;

                }

                int direction = 1;
                if (_reverse)
                {
                    direction = -1;
                }

                // The sign flip turns ascending results into descending ones.
                return comparisonResult * direction;
            }
        }
        #endregion
    }

}
