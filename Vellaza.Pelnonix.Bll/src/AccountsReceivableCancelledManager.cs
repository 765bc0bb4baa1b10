using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.ComponentModel;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Business object for AccountsReceivableCancelled
    /// </summary>
    [DataObject]
    public static class AccountsReceivableCancelledManager
    {
        #region PUBLIC METHODS
        /// <summary>
        /// Returns id when the data layer reports success and 0 otherwise. Only a success writes an
        /// audit row.
        /// </summary>
        public static int SaveByIdEncodedBy(int id, string encoded_by)
        {
            bool result = AccountsReceivableCancelledDB.SaveByIdEncodedBy(id, encoded_by);

            if (result)
            {
                // Logged as an insert under entity code 53, with encoded_by as the user name and
                // the id in the message text.
                AuditManager.AuditInsert(false, encoded_by, (int)Tables.qaQt_AccountsReceivableCancelled, id, "Cancelled and reverse transaction ref id:" + id.ToString());

                return id;
            }

            return 0;
        }

        #region GetList
        /// <summary>
        /// Selects business objects from the database.
        /// </summary>
        /// <returns>Listing of AccountsReceivableCancelleds.</returns>        
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountsReceivableCancelledCollection GetList()
        {
            // An empty criteria object means no filter. The -1 values return every row.
            AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria = new AccountsReceivableCancelledCriteria();
            return GetList(accountsreceivablecancelledCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Selects AccountsReceivableCancelleds from the database and sorts them.
        /// </summary>
        /// <param name="sortExpression">Expression to sort returned data.</param>
        /// <returns>Collection of filtered AccountsReceivableCancelleds sorted.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableCancelledCollection GetList(string sortExpression)
        {
            // The whole unfiltered list is sorted in memory. The -1 values turn paging off.
            AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria = new AccountsReceivableCancelledCriteria();
            return GetList(accountsreceivablecancelledCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Selects AccountsReceivableCancelleds from the database.
        /// </summary>
        /// <param name="startRowIndex">Start row index.</param>
        /// <param name="maximumRows">Maximum rows to be returned.</param>
        /// <returns>Collection of filtered AccountsReceivableCancelleds.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableCancelledCollection GetList(int startRowIndex, int maximumRows)
        {
            // With no sort expression, the page follows the data layer's order.
            AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria = new AccountsReceivableCancelledCriteria();
            return GetList(accountsreceivablecancelledCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Selects AccountsReceivableCancelleds from the database.
        /// </summary>
        /// <param name="accountsreceivablecancelledCriteria">Criteria contains filter statements.</param>
        /// <returns>Collection of filtered AccountsReceivableCancelleds.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableCancelledCollection GetList(AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria)
        {
            // string.Empty together with -1, -1 means neither sort nor paging.
            return GetList(accountsreceivablecancelledCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Selects AccountsReceivableCancelleds from the database and then sorts and retrieves a specific 'page' of records.
        /// </summary>
        /// <param name="accountsreceivablecancelledCriteria">Criteria contains filter statements.</param>
        /// <param name="sortExpression">Expression to sort returned data.</param>
        /// <param name="startRowIndex">Start row index.</param>
        /// <param name="maximumRows">Maximum rows to be returned.</param>
        /// <returns>Collection of filtered AccountsReceivableCancelleds sorted.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableCancelledCollection GetList(AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the database. Sorting and paging below happen in memory over
            // the full filtered result.
            AccountsReceivableCancelledCollection accountsreceivablecancelleds = AccountsReceivableCancelledDB.GetList(accountsreceivablecancelledCriteria);

            // A null or empty expression leaves the data layer's order unchanged.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sort data in the DataCollection
                accountsreceivablecancelleds.Sort(new AccountsReceivableCancelledComparer(sortExpression));
            }

            // Paging follows sorting, so pages come from the sorted order. For example, start 10
            // and maximum 5 give rows 10 to 14. A start past the end gives an empty collection. A
            // negative start or a non-positive maximum returns all rows.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // The page is built as a new collection.
                return new AccountsReceivableCancelledCollection(
                    accountsreceivablecancelleds.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                // This is the same list instance that may have been sorted in place above.
                return accountsreceivablecancelleds;
            }
        }
        #endregion

        #region SelectCountForGetList
        /// <summary>
        /// Mainly used by sproc_sqldatasource to perform row counting for the GetList sub.
        /// </summary>
        /// <param name="accountsreceivablecancelledCriteria">Criteria contains filter statements.</param>
        /// <returns>Number of rows affected.</returns>
        public static int SelectCountForGetList(AccountsReceivableCancelledCriteria accountsreceivablecancelledCriteria)
        {
            // The count depends only on the criteria and ignores paging.
            return AccountsReceivableCancelledDB.SelectCountForGetList(accountsreceivablecancelledCriteria);
        }
        #endregion

        #region GetItem
        /// <summary>
        /// Selects AccountsReceivableCancelleds from the database based on its primary key.
        /// </summary>
        /// <returns>A single matching AccountsReceivableCancelled object.</returns> 
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableCancelled GetItem(int id)
        {
            // The data layer's result is returned without any null check.

            return AccountsReceivableCancelledDB.GetItem(id);
        }
        #endregion

        #region Save
        /// <summary>
        /// Decides insert or update operation depending on current AccountsReceivableCancelled id.
        /// Performs validation before attempting an insert or update.
        /// </summary>
        /// <param name="myAccountsReceivableCancelled">AccountsReceivableCancelled business object to be inserted or updated to database.</param>
        /// <returns>Primary key of inserted AccountsReceivableCancelled, or number of rows affected by update operation.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountsReceivableCancelled myAccountsReceivableCancelled)
        {
            // A failed validation throws before any database or audit write.
            if (!myAccountsReceivableCancelled.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountsreceivablecancelled. " +
                    "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps this work out of any ambient transaction the caller holds.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Check if there is a need for audit updating, 
                // by comparing the actual updated item in the database
                if (myAccountsReceivableCancelled.mId != 0) AuditUpdate(myAccountsReceivableCancelled);

                int result = AccountsReceivableCancelledDB.Save(myAccountsReceivableCancelled);

                // This relies on mId still being 0 for a new item, so it must stay before the
                // assignment below.
                if (myAccountsReceivableCancelled.mId == 0) AuditInsert(myAccountsReceivableCancelled, result);

                // After an insert, mId holds the key returned by the data layer.
                myAccountsReceivableCancelled.mId = result;
                transaction.Complete();

                return result;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete operation. Deletes a record detected by the matching id within the myAccountsReceivableCancelled object.
        /// </summary>
        /// <param name="myAccountsReceivableCancelled">BusinessObject that contains the matching id for deletion.</param>
        /// <returns>Id of business object and its related record deleted.</returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsReceivableCancelled myAccountsReceivableCancelled)
        {
            // The row to delete is chosen by mId only.
            bool result = AccountsReceivableCancelledDB.Delete(myAccountsReceivableCancelled.mId);

            // An audit row is written only for a delete that succeeded.
            if (result)
            {
                AuditDelete(myAccountsReceivableCancelled);

                return myAccountsReceivableCancelled.mId;
            }

            // 0 means nothing was deleted.
            return 0;
        }
        #endregion
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Audit records based on insert
        /// </summary>
        /// <param name="myAccountsReceivableCancelled">Current AccountsReceivableCancelled object</param>
        /// <param name="id">Id of inserted AccountsReceivableCancelled</param>
        private static void AuditInsert(AccountsReceivableCancelled myAccountsReceivableCancelled, 
            int id)
        {
            // Code 53 is the same code SaveByIdEncodedBy uses for this record type.
            AuditManager.AuditInsert(false,
                myAccountsReceivableCancelled.mUserFullName,
                (int)Tables.qaQt_AccountsReceivableCancelled,
                id,
                "Insert");
        }

        /// <summary>
        /// Audit records based on deletion
        /// </summary>
        /// <param name="myAccountsReceivableCancelled">Current AccountsReceivableCancelled object</param>
        private static void AuditDelete(AccountsReceivableCancelled myAccountsReceivableCancelled)
        {
            AuditManager.AuditDelete(false,
                myAccountsReceivableCancelled.mUserFullName, 
                (int)Tables.qaQt_AccountsReceivableCancelled,
                myAccountsReceivableCancelled.mId,
                "Delete");
        }

        /// <summary>
        /// Audit records based on updates made
        /// </summary>
        /// <param name="myAccountsReceivableCancelled">Updated AccountsReceivableCancelled</param>
        private static void AuditUpdate(AccountsReceivableCancelled myAccountsReceivableCancelled)
        {
            // The stored row is read before the save overwrites it; that ordering is what makes
            // the diff meaningful.
            AccountsReceivableCancelled originalAccountsReceivableCancelled = 
                AccountsReceivableCancelledManager.GetItem(myAccountsReceivableCancelled.mId);
            AuditCollection auditCollection = 
                AccountsReceivableCancelledAudit.Audit(myAccountsReceivableCancelled, originalAccountsReceivableCancelled);

            // A null collection means no audit rows are written.
            if (auditCollection != null)
            {
                foreach (BusinessEntities.Audit a in auditCollection)
                {
                    AuditManager.AuditSave(false, a);
                }
            }
        }
        #endregion

        #region ACCOUNTSRECEIVABLECANCELLED COMPARER CLASS
        /// <summary>
        /// The sort expression is "Column" or "Column desc", matched without regard to case.
        /// </summary>
        private class AccountsReceivableCancelledComparer : IComparer<AccountsReceivableCancelled>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Initializes a new instance of the <see cref="AccountsReceivableCancelledComparer" /> class.
            /// </summary>
            /// <param name="sortExpression">The sort expression.</param>
            public AccountsReceivableCancelledComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // This default is unreachable from GetList, which skips sorting when the
                    // expression is empty.
                    sortExpression = "field_name desc";
                }

                // Only a trailing " desc" with its leading space counts as descending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Removes the five characters of " desc". For example, "Field desc" becomes
                    // "Field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }

            }

            #region IComparer Members
            /// <summary>
            /// Performs a case-insensitive comparison of two objects of the same type and returns a value indicating
            /// whether one is less than, equal to, or greater than the other.
            /// </summary>
            /// <param name="x">The first object to compare.</param>
            /// <param name="y">The second object to compare.</param>
            /// <returns>Negative if 'x' is less than 'y', 0 if they are equal, positive if 'x' is greater than 'y'.</returns>
            public int Compare(AccountsReceivableCancelled x, AccountsReceivableCancelled y)
            {
                int returnVal = 0;

                // Any column other than FIELD makes every pair compare equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        // mRemarks is compared ordinally, ignoring case. A null value orders
                        // before any string.
                        returnVal = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // if descending order, flip the return val
                int direction = 1;
                if (_reverse)
                {
                    direction = -1;
                }

                // The sign flips for descending order; a result of 0 is unaffected.
                return (returnVal *= direction);
            }
            #endregion
        }
        #endregion
    }
}
