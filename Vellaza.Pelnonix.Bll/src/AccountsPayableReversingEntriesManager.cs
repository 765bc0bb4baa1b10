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
    /// Business object for AccountsPayableReversingEntries
    /// </summary>
    [DataObject]
    public static class AccountsPayableReversingEntriesManager
    {
        #region PUBLIC METHODS
        /// <summary>
        /// Returns the data layer's collection directly, with no sorting or paging.
        /// </summary>
        public static AccountsPayableReversingEntriesCollection GetListReversingEntries(int supplier_id)
        {
            return AccountsPayableReversingEntriesDB.GetListReversingEntries(supplier_id);
        }

        #region GetList
        /// <summary>
        /// Selects business objects from the database.
        /// </summary>
        /// <returns>Listing of AccountsPayableReversingEntriess.</returns>        
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountsPayableReversingEntriesCollection GetList()
        {
            // An empty criteria object means no filter. The -1 values turn paging off.
            AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria = new AccountsPayableReversingEntriesCriteria();
            return GetList(accountspayablereversingentriesCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Selects AccountsPayableReversingEntriess from the database and sorts them.
        /// </summary>
        /// <param name="sortExpression">Expression to sort returned data.</param>
        /// <returns>Collection of filtered AccountsPayableReversingEntriess sorted.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReversingEntriesCollection GetList(string sortExpression)
        {
            // Sorts the full unfiltered list in memory. The -1 values turn paging off.
            AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria = new AccountsPayableReversingEntriesCriteria();
            return GetList(accountspayablereversingentriesCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Selects AccountsPayableReversingEntriess from the database.
        /// </summary>
        /// <param name="startRowIndex">Start row index.</param>
        /// <param name="maximumRows">Maximum rows to be returned.</param>
        /// <returns>Collection of filtered AccountsPayableReversingEntriess.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReversingEntriesCollection GetList(int startRowIndex, int maximumRows)
        {
            // With no sort expression, the page comes from the data layer's order.
            AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria = new AccountsPayableReversingEntriesCriteria();
            return GetList(accountspayablereversingentriesCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Selects AccountsPayableReversingEntriess from the database.
        /// </summary>
        /// <param name="accountspayablereversingentriesCriteria">Criteria contains filter statements.</param>
        /// <returns>Collection of filtered AccountsPayableReversingEntriess.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReversingEntriesCollection GetList(AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria)
        {
            // string.Empty together with -1, -1 means no sort and no paging.
            return GetList(accountspayablereversingentriesCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Selects AccountsPayableReversingEntriess from the database and then sorts and retrieves a specific 'page' of records.
        /// </summary>
        /// <param name="accountspayablereversingentriesCriteria">Criteria contains filter statements.</param>
        /// <param name="sortExpression">Expression to sort returned data.</param>
        /// <param name="startRowIndex">Start row index.</param>
        /// <param name="maximumRows">Maximum rows to be returned.</param>
        /// <returns>Collection of filtered AccountsPayableReversingEntriess sorted.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReversingEntriesCollection GetList(AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Only the filter runs in the database. Sorting and paging below work in memory over
            // every matching row.
            AccountsPayableReversingEntriesCollection accountspayablereversingentriess = AccountsPayableReversingEntriesDB.GetList(accountspayablereversingentriesCriteria);

            // A null or empty expression keeps the data layer's order, so the comparer's built-in
            // default is not used from here.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sort data in the DataCollection
                accountspayablereversingentriess.Sort(new AccountsPayableReversingEntriesComparer(sortExpression));
            }

            // The page is cut after sorting, so it follows the sorted order. For example, start 0
            // and maximum 25 give the first 25 rows. A start past the end gives an empty
            // collection. A negative start or a maximum of 0 or less returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Paged results are a new collection, separate from the sorted full list.
                return new AccountsPayableReversingEntriesCollection(
                    accountspayablereversingentriess.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                // Unpaged calls return the same list instance that was sorted in place.
                return accountspayablereversingentriess;
            }
        }
        #endregion

        #region SelectCountForGetList
        /// <summary>
        /// Mainly used by sproc_sqldatasource to perform row counting for the GetList sub.
        /// </summary>
        /// <param name="accountspayablereversingentriesCriteria">Criteria contains filter statements.</param>
        /// <returns>Number of rows affected.</returns>
        public static int SelectCountForGetList(AccountsPayableReversingEntriesCriteria accountspayablereversingentriesCriteria)
        {
            // The count reflects the criteria only, never a page size.
            return AccountsPayableReversingEntriesDB.SelectCountForGetList(accountspayablereversingentriesCriteria);
        }
        #endregion

        #region GetItem
        /// <summary>
        /// Selects AccountsPayableReversingEntriess from the database based on its primary key.
        /// </summary>
        /// <returns>A single matching AccountsPayableReversingEntries object.</returns> 
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReversingEntries GetItem(int id)
        {
            // No check is made on the result; a missing id yields whatever the data layer returns.

            return AccountsPayableReversingEntriesDB.GetItem(id);
        }
        #endregion

        #region Save
        /// <summary>
        /// Decides insert or update operation depending on current AccountsPayableReversingEntries id.
        /// Performs validation before attempting an insert or update.
        /// </summary>
        /// <param name="myAccountsPayableReversingEntries">AccountsPayableReversingEntries business object to be inserted or updated to database.</param>
        /// <returns>Primary key of inserted AccountsPayableReversingEntries, or number of rows affected by update operation.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountsPayableReversingEntries myAccountsPayableReversingEntries)
        {
            // Nothing is written, audit included, unless Validate() passes.
            if (!myAccountsPayableReversingEntries.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountspayablereversingentries. " +
                    "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the audit writes and the save below outside any ambient transaction.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Check if there is a need for audit updating, 
                // by comparing the actual updated item in the database
                if (myAccountsPayableReversingEntries.mId != 0) AuditUpdate(myAccountsPayableReversingEntries);

                // The data layer's return value becomes mId below: the new key after an insert.
                int result = AccountsPayableReversingEntriesDB.Save(myAccountsPayableReversingEntries);

                // This check needs mId as it was before the assignment below. Reordering these
                // lines would skip insert auditing.
                if (myAccountsPayableReversingEntries.mId == 0) AuditInsert(myAccountsPayableReversingEntries, result);

                // The object keeps the returned value as its id from here on.
                myAccountsPayableReversingEntries.mId = result;
                // Complete is called only after the save and audit calls return without throwing.
                transaction.Complete();

                return result;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete operation. Deletes a record detected by the matching id within the myAccountsPayableReversingEntries object.
        /// </summary>
        /// <param name="myAccountsPayableReversingEntries">BusinessObject that contains the matching id for deletion.</param>
        /// <returns>Id of business object and its related record deleted.</returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsPayableReversingEntries myAccountsPayableReversingEntries)
        {
            // The row is found by mId alone.
            bool result = AccountsPayableReversingEntriesDB.Delete(myAccountsPayableReversingEntries.mId);

            // A delete that removes nothing is not audited.
            if (result)
            {
                AuditDelete(myAccountsPayableReversingEntries);

                return myAccountsPayableReversingEntries.mId;
            }

            // 0 signals that nothing was deleted; it never collides with a saved id.
            return 0;
        }
        #endregion
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Audit records based on insert
        /// </summary>
        /// <param name="myAccountsPayableReversingEntries">Current AccountsPayableReversingEntries object</param>
        /// <param name="id">Id of inserted AccountsPayableReversingEntries</param>
        private static void AuditInsert(AccountsPayableReversingEntries myAccountsPayableReversingEntries, 
            int id)
        {
            // Entity code 51 must stay the same across insert, delete and update entries for this
            // type.
            AuditManager.AuditInsert(false,
                myAccountsPayableReversingEntries.mUserFullName,
                (int)Tables.qaQt_AccountsPayableReversingEntries,
                id,
                "Insert");
        }

        /// <summary>
        /// Audit records based on deletion
        /// </summary>
        /// <param name="myAccountsPayableReversingEntries">Current AccountsPayableReversingEntries object</param>
        private static void AuditDelete(AccountsPayableReversingEntries myAccountsPayableReversingEntries)
        {
            AuditManager.AuditDelete(false,
                myAccountsPayableReversingEntries.mUserFullName, 
                (int)Tables.qaQt_AccountsPayableReversingEntries,
                myAccountsPayableReversingEntries.mId,
                "Delete");
        }

        /// <summary>
        /// Audit records based on updates made
        /// </summary>
        /// <param name="myAccountsPayableReversingEntries">Updated AccountsPayableReversingEntries</param>
        private static void AuditUpdate(AccountsPayableReversingEntries myAccountsPayableReversingEntries)
        {
            // This fetches the stored row. It is correct only while it runs before the save.
            AccountsPayableReversingEntries originalAccountsPayableReversingEntries = 
                AccountsPayableReversingEntriesManager.GetItem(myAccountsPayableReversingEntries.mId);
            AuditCollection auditCollection = 
                AccountsPayableReversingEntriesAudit.Audit(myAccountsPayableReversingEntries, originalAccountsPayableReversingEntries);

            // A null collection produces no audit rows.
            if (auditCollection != null)
            {
                foreach (BusinessEntities.Audit a in auditCollection)
                {
                    // Each difference reported by the audit comparison is saved as its own entry.
                    AuditManager.AuditSave(false, a);
                }
            }
        }
        #endregion

        #region ACCOUNTSPAYABLEREVERSINGENTRIES COMPARER CLASS
        /// <summary>
        /// The sort expression is a column name, optionally followed by " desc". Matching is
        /// case-insensitive.
        /// </summary>
        private class AccountsPayableReversingEntriesComparer : IComparer<AccountsPayableReversingEntries>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Initializes a new instance of the <see cref="AccountsPayableReversingEntriesComparer" /> class.
            /// </summary>
            /// <param name="sortExpression">The sort expression.</param>
            public AccountsPayableReversingEntriesComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // GetList only builds a comparer for a non-empty expression, so it never
                    // reaches this default.
                    sortExpression = "field_name desc";
                }

                // The space is part of the suffix, so only a separate " desc" word marks
                // descending order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // This drops the five characters of " desc". For example, "field DESC" becomes
                    // "field".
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
            public int Compare(AccountsPayableReversingEntries x, AccountsPayableReversingEntries y)
            {
                int returnVal = 0;

                // Columns other than FIELD compare every pair as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        // Ordinal, case-insensitive comparison of mRemarks. A null value sorts
                        // first.
                        returnVal = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // if descending order, flip the return val
                int direction = 1;
                if (_reverse)
                {
                    direction = -1;
                }

                // Multiplying by -1 reverses the order for descending; equal pairs stay 0.
                return (returnVal *= direction);
            }
            #endregion
        }
        #endregion
    }
}
