/*
 * Provides a static layer over transaction book detail lines. The GetListCompute methods pass an
 * amount and a product item, or a transaction book and bank, straight to TransactionBookDetailsDB
 * and return its collection without sorting, paging or audit. The remaining methods follow a list,
 * item, save and delete pattern: reads go to the data layer, and lists are sorted and paged in
 * memory. Save and Delete write audit records through AuditManager, keyed by the
 * TransactionBookDetails table code. Save calls Validate first and, for existing rows, compares
 * against the stored copy before writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Business logic for transaction book detail lines.
    ///</summary>
    [DataObject]
    public static class TransactionBookDetailsManager
    {
        #region GetListComputeAccgt
        /// <summary>
        /// Passes amount and product_item unchanged to the data layer; nothing here checks or
        /// rounds the amount.
        /// </summary>
        public static TransactionBookDetailsCollection GetListComputeAccgtCashDisbursement(double amount, int product_item)
        {
            return TransactionBookDetailsDB.GetListComputeAccgtCashDisbursement(amount, product_item);
        }

        public static TransactionBookDetailsCollection GetListComputeAccgtCashReceipts(double amount, int product_item)
        {
            return TransactionBookDetailsDB.GetListComputeAccgtCashReceipts(amount, product_item);
        }

        public static TransactionBookDetailsCollection GetListComputeAccgtSales(double amount, int product_item)
        {
            return TransactionBookDetailsDB.GetListComputeAccgtSales(amount, product_item);
        }

        public static TransactionBookDetailsCollection GetListComputeAccgtPurchases(double amount, int product_item)
        {
            return TransactionBookDetailsDB.GetListComputeAccgtPurchases(amount, product_item);
        }

        /// <summary>
        /// Unlike the four methods above, this one is keyed by a transaction book and bank rather
        /// than a product item; the arguments go through unchanged.
        /// </summary>
        public static TransactionBookDetailsCollection GetListComputeAccgt(int transaction_book_id, double amount, int bank_id)
        {
            return TransactionBookDetailsDB.GetListComputeAccgt(transaction_book_id, amount, bank_id);
        }
        #endregion

        #region GetList
        /// <summary>
        /// Get a collection of all transactionbookdetails. 
        /// </summary>
        /// <returns>A collection of transactionbookdetails.</returns>        
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, true)]
        public static TransactionBookDetailsCollection GetList()
        {
            TransactionBookDetailsCriteria transactionbookdetailsCriteria = new TransactionBookDetailsCriteria();
            // Empty criteria and -1 paging values ask the full overload for every row, unsorted
            // and unpaged.
            return TransactionBookDetailsManager.GetList(transactionbookdetailsCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookDetailsCollection GetList(string sortExpression)
        {
            TransactionBookDetailsCriteria transactionbookdetailsCriteria = new TransactionBookDetailsCriteria();
            return TransactionBookDetailsManager.GetList(transactionbookdetailsCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            TransactionBookDetailsCriteria transactionbookdetailsCriteria = new TransactionBookDetailsCriteria();
            return TransactionBookDetailsManager.GetList(transactionbookdetailsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookDetailsCollection GetList(TransactionBookDetailsCriteria transactionbookdetailsCriteria)
        {
            return TransactionBookDetailsManager.GetList(transactionbookdetailsCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookDetailsCollection GetList(TransactionBookDetailsCriteria transactionbookdetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole matching set is loaded first; sorting and paging happen in memory
            // afterwards.
            TransactionBookDetailsCollection transactionbookdetailsCollection = TransactionBookDetailsDB.GetList(transactionbookdetailsCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
                transactionbookdetailsCollection.Sort(new TransactionBookDetailsComparer(sortExpression));

            // Both conditions must hold for paging: startRowIndex 5 with maximumRows 5 returns the
            // sixth to tenth rows, while maximumRows 0 returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new TransactionBookDetailsCollection(transactionbookdetailsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return transactionbookdetailsCollection;
        }

        public static int SelectCountForGetList(TransactionBookDetailsCriteria transactionbookdetailsCriteria)
        {
            // Counts with the same criteria in the data layer, so a pager can know the total
            // without loading rows.
            return TransactionBookDetailsDB.SelectCountForGetList(transactionbookdetailsCriteria);
        }
        #endregion

        #region GetItem
        // get one row from the transactionbookdetails table.
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static TransactionBookDetails GetItem(int id)
        {

            return TransactionBookDetailsDB.GetItem(id);
        }
        #endregion

        #region Save
        // Save (for both insert and update)
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(TransactionBookDetails myTransactionBookDetails)
        {
            // Rejects the entity before any database or audit work; callers must check Validate
            // themselves to avoid the exception.
            if (!myTransactionBookDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid transactionbookdetails. Please make sure Validate() returns true before you call Save.");
            }

            // Work inside this scope runs without the caller's ambient transaction, so the row and
            // its audit entries persist even if that transaction rolls back.
            using (var myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The change audit compares against the stored row, so it has to run while that
                // row still holds the old values.
                if (myTransactionBookDetails.mId != 0) AuditUpdate(myTransactionBookDetails);

                int _id = TransactionBookDetailsDB.Save(myTransactionBookDetails);

                // Tested before mId is overwritten below; the new id from the save becomes the
                // audited record key.
                if (myTransactionBookDetails.mId == 0) AuditInsert(myTransactionBookDetails, _id);

                // After this, the same object saves as an update next time.
                myTransactionBookDetails.mId = _id;

                myScope.Complete();

                return _id;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete TransactionBookDetails
        /// </summary>
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(TransactionBookDetails myTransactionBookDetails)
        {

            // A failed delete returns 0 and writes no audit entry.
            if (TransactionBookDetailsDB.Delete(myTransactionBookDetails.mId))
            {
                AuditDelete(myTransactionBookDetails);

                return myTransactionBookDetails.mId;
            }

            return 0;
        }
        #endregion

        #region Audit

        private static void AuditInsert(TransactionBookDetails myTransactionBookDetails, int id)
        {
            AuditManager.AuditInsert(false, myTransactionBookDetails.mUserFullName, (int)SystemTables.TransactionBookDetails, id, "Insert");
        }

        private static void AuditDelete(TransactionBookDetails myTransactionBookDetails)
        {
            AuditManager.AuditDelete(false, myTransactionBookDetails.mUserFullName, (int)SystemTables.TransactionBookDetails, myTransactionBookDetails.mId, "Delete");
        }

        private static void AuditUpdate(TransactionBookDetails myTransactionBookDetails)
        {
            // Loads the current stored row as the old side of the comparison made by
            // TransactionBookDetailsAudit.Audit.
            TransactionBookDetails _transactionbookdetails = GetItem(myTransactionBookDetails.mId);

            AuditCollection _auditCollection = TransactionBookDetailsAudit.Audit(myTransactionBookDetails, _transactionbookdetails);

            // Null means there are no audit entries; otherwise each change is written as its own
            // entry.
            if (_auditCollection != null)
            {
                foreach (BusinessEntities.Audit _audit in _auditCollection)
                {
                    AuditManager.AuditSave(false, _audit);
                }
            }
        }
        #endregion

        #region private class TransactionBookDetailsComparer
        /// <summary>
        /// Orders detail lines by mRemarks when the sort column is "remarks" or "field"; any other
        /// column leaves all lines equal.
        /// </summary>
        private class TransactionBookDetailsComparer : IComparer<TransactionBookDetails>
        {
            private string _sortColumn;
            private bool _reverse;

            // Constructor with sort expression.
            public TransactionBookDetailsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The expression is upper-cased before the test, and the test also ignores case,
                // so any trailing " desc" selects descending order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Drops the five-character " desc" suffix, so "field desc" sorts on "field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(TransactionBookDetails x, TransactionBookDetails y)
            {
                int _valRet = 0;

                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        {
                            // The comparison is ordinal and case-insensitive: "abc" and "ABC" are
                            // equal, and a null mRemarks sorts before any text.
                            _valRet = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

                            break;
                        }
                }

                int _order = 1;
                if (_reverse)
                {
                    _order = -1;
                }
                // Multiplying by -1 reverses the order for descending sorts.
                return _valRet * _order;
            }
        }
        #endregion
    }
}
