/*
 * Business-layer reads and writes for TransactionBook records. Reads go to TransactionBookDB, and
 * every GetList overload funnels into one method that sorts and pages the full result in memory.
 * Save validates the book and writes it, then saves or deletes its detail rows through
 * TransactionBookDetailsManager, stamping each detail with the parent's id and user name. Writes
 * are audited through AuditManager: an update is diffed against the stored row before the write,
 * and an insert is logged after it with the new id.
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
    /// <summary>
    /// [DataObject] and the DataObjectMethod attributes let design-time data-source tools find
    /// these static methods; the true flag marks the default method for each operation.
    /// </summary>
    [DataObject]
    public static class TransactionBookManager
    {
        #region Select Method
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static TransactionBookCollection GetList()
        {
            TransactionBookCriteria myTransactionBookCriteria = new TransactionBookCriteria();
            // A new criteria object, no sort expression and -1 for both paging arguments make the
            // full overload skip sorting and paging.
            return GetList(myTransactionBookCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookCollection GetList(string sortExpression)
        {
            TransactionBookCriteria myTransactionBookCriteria = new TransactionBookCriteria();
            return GetList(myTransactionBookCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookCollection GetList(int startRowIndex, int maximumRows)
        {
            TransactionBookCriteria myTransactionBookCriteria = new TransactionBookCriteria();
            return GetList(myTransactionBookCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookCollection GetList(TransactionBookCriteria transactionbookCriteria)
        {
            return GetList(transactionbookCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookCollection GetList(TransactionBookCriteria transactionbookCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The database returns every row matching the criteria, and the sorting and paging
            // below work in memory on that whole list.
            TransactionBookCollection myCollection = TransactionBookDB.GetList(transactionbookCriteria);
            
            // A null or empty sort expression keeps the order the database returned.
            if (!String.IsNullOrEmpty(sortExpression))
            {
                myCollection.Sort(new TransactionBookComparer(sortExpression));
            }

            // Paging applies only when the start index is at least 0 and the page size is above 0,
            // so -1 or 0 returns the whole list. Example: 20 and 10 give items 20 through 29, or
            // fewer if the list is shorter.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new TransactionBookCollection(myCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return myCollection;
        }

        /// <summary>
        /// Counts rows at the database for the same criteria, so a paged caller can get the total
        /// without loading every row.
        /// </summary>
        public static int SelectCountForGetList(TransactionBookCriteria transactionbookCriteria)
        {
            return TransactionBookDB.SelectCountForGetList(transactionbookCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBook GetItem(int id)
        {
         
            return TransactionBookDB.GetItem(id);
        }
        #endregion

        #region Save
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(TransactionBook myTransactionBook)
        {
            // Validation runs before any database or audit work, so an invalid book throws without
            // anything being written.
            if (!myTransactionBook.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid transactionbook. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs this block with no ambient transaction, so the work inside does not
            // enlist in any transaction the caller has open.
            using (TransactionScope myTransactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit has to come before the save: it reloads the stored row to
                // compare with the new values, and after the save the stored row would already
                // match them.
                if (myTransactionBook.mId != 0) AuditUpdate(myTransactionBook);
                // The returned value is used as the record's id from here on, both as the details'
                // parent id and as the book's mId.
                int iRecordAffected = TransactionBookDB.Save(myTransactionBook);

                if (myTransactionBook.mTransactionBookDetailsCollection!=null) {
                    foreach (TransactionBookDetails mTransactionBookDetails in myTransactionBook.mTransactionBookDetailsCollection) {
                        // Each detail points at the saved book's id, which for a new book exists
                        // only after the save above.
                        mTransactionBookDetails.mTransactionBookId = iRecordAffected;
                        mTransactionBookDetails.mUserFullName = myTransactionBook.mUserFullName;
                        TransactionBookDetailsManager.Save(mTransactionBookDetails);
                    }
                }
                // Details taken off the book are deleted one at a time under the book's user name;
                // a null list is skipped.
                if (myTransactionBook.mTransactionBookDetailsCollectionDeleted != null)
                {
                    foreach (TransactionBookDetails mTransactionBookDetails in myTransactionBook.mTransactionBookDetailsCollectionDeleted)
                    {
                        mTransactionBookDetails.mUserFullName = myTransactionBook.mUserFullName;
                        TransactionBookDetailsManager.Delete(mTransactionBookDetails);
                    }
                }
                // For a new book mId is still 0 here because the next line is what overwrites it;
                // with that assignment moved earlier, the insert audit would never run.
                if (myTransactionBook.mId==0) AuditInsert(myTransactionBook, iRecordAffected);

                // The caller's object now carries the id, so a later Save of the same object takes
                // the update path.
                myTransactionBook.mId = iRecordAffected;
                myTransactionScope.Complete();
                
                return iRecordAffected;
            }         
        }
        #endregion

        #region Delete
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(TransactionBook myTransactionBook)
        {
            // Deletes by mId alone. The audit entry is written and the id returned only when the
            // database reports a deletion; otherwise the method returns 0 and audits nothing.
            if (TransactionBookDB.Delete(myTransactionBook.mId))
            {
                AuditDelete(myTransactionBook);
                return myTransactionBook.mId;
            }

            return 0;
        }
        #endregion

        #region AuditPageTrail
        private static void AuditInsert(TransactionBook myTransactionBook,int id)
        {
            // The new id is passed in separately because the book's mId is still 0 when this runs.
            AuditManager.AuditInsert(false, myTransactionBook.mUserFullName, (int)Tables.qaQt_TransactionBook, id, "Insert");
        }

        private static void AuditDelete(TransactionBook myTransactionBook)
        {            
            AuditManager.AuditDelete(false, myTransactionBook.mUserFullName, (int)Tables.qaQt_TransactionBook, myTransactionBook.mId, "Delete");
        }

        private static void AuditUpdate(TransactionBook myTransactionBook)
        {
            // Loads the stored version and has TransactionBookAudit compare it with the new one;
            // each returned audit entry is saved, and a null result writes nothing.
            TransactionBook oldTransactionBook = TransactionBookManager.GetItem(myTransactionBook.mId);
            AuditCollection myAuditCollection = TransactionBookAudit.Audit(myTransactionBook, oldTransactionBook);
            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {                    
                    AuditManager.AuditSave(false,myAudit);
                }
            }
        }
        #endregion

        #region TransactionBookComparer
        /// <summary>
        /// Orders books from a sort expression such as "Remarks" or "Remarks desc", where a
        /// trailing " desc" means descending.
        /// </summary>
        private class TransactionBookComparer : IComparer<TransactionBook>
        {
            private string _sortColumn;
            private bool _reverse;

            public TransactionBookComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The check ignores case, so "Remarks DESC" also reverses. Example: "Remarks desc"
                // has 12 characters, and dropping the last 5 leaves "Remarks".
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

            public int Compare(TransactionBook x, TransactionBook y)
            {
                int comparisonResult = 0;
                // Column names match regardless of case. Only REMARKS and FIELD compare anything;
                // any other name leaves the result at 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                            // Ordinal, case-insensitive comparison. string.Compare places a null
                            // remark before any non-null one.
                            comparisonResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                            break;

                }

                int direction = 1;
                if (_reverse)
                {
                    direction = -1;
                }

                // Multiplying by -1 flips the order for descending, so a result of 1 becomes -1.
                return comparisonResult * direction;
            }
        }
        #endregion
    }

}
