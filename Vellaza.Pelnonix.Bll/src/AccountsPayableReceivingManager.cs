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
    /// Business object for AccountsPayableReceiving
    /// </summary>
    [DataObject]
    public static class AccountsPayableReceivingManager
    {
        #region PUBLIC METHODS
        /// <summary>
        /// Returns the data layer's collection as is, with no sorting or paging applied here.
        /// </summary>
        public static AccountsPayableReceivingCollection GetListReceivingPV(int supplier_id)
        {
            return AccountsPayableReceivingDB.GetListReceivingPV(supplier_id);
        }

        /// <summary>
        /// Passes option_type through unchanged; this layer does not check or interpret it.
        /// </summary>
        public static AccountsPayableReceivingCollection GetListReceiving(int supplier_id, string option_type)
        {
            return AccountsPayableReceivingDB.GetListReceiving(supplier_id, option_type);
        }

        /// <summary>
        /// Takes the same arguments as GetListReceiving but calls a separate data layer query.
        /// </summary>
        public static AccountsPayableReceivingCollection GetListReceiving2(int supplier_id, string option_type)
        {
            return AccountsPayableReceivingDB.GetListReceiving2(supplier_id, option_type);
        }

        #region GetList
        /// <summary>
        /// Selects business objects from the database.
        /// </summary>
        /// <returns>Listing of AccountsPayableReceivings.</returns>        
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountsPayableReceivingCollection GetList()
        {
            // An empty criteria object stands for no filter. The -1 paging values return every row
            // unpaged.
            AccountsPayableReceivingCriteria accountspayablereceivingCriteria = new AccountsPayableReceivingCriteria();
            return GetList(accountspayablereceivingCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Selects AccountsPayableReceivings from the database and sorts them.
        /// </summary>
        /// <param name="sortExpression">Expression to sort returned data.</param>
        /// <returns>Collection of filtered AccountsPayableReceivings sorted.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReceivingCollection GetList(string sortExpression)
        {
            // Sorts the whole unfiltered list. The -1 values turn paging off.
            AccountsPayableReceivingCriteria accountspayablereceivingCriteria = new AccountsPayableReceivingCriteria();
            return GetList(accountspayablereceivingCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Selects AccountsPayableReceivings from the database.
        /// </summary>
        /// <param name="startRowIndex">Start row index.</param>
        /// <param name="maximumRows">Maximum rows to be returned.</param>
        /// <returns>Collection of filtered AccountsPayableReceivings.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReceivingCollection GetList(int startRowIndex, int maximumRows)
        {
            // No sort expression, so the page is cut from the order the data layer returns.
            AccountsPayableReceivingCriteria accountspayablereceivingCriteria = new AccountsPayableReceivingCriteria();
            return GetList(accountspayablereceivingCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Selects AccountsPayableReceivings from the database.
        /// </summary>
        /// <param name="accountspayablereceivingCriteria">Criteria contains filter statements.</param>
        /// <returns>Collection of filtered AccountsPayableReceivings.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReceivingCollection GetList(AccountsPayableReceivingCriteria accountspayablereceivingCriteria)
        {
            // Passing string.Empty together with -1, -1 means neither sorting nor paging is
            // applied.
            return GetList(accountspayablereceivingCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Selects AccountsPayableReceivings from the database and then sorts and retrieves a specific 'page' of records.
        /// </summary>
        /// <param name="accountspayablereceivingCriteria">Criteria contains filter statements.</param>
        /// <param name="sortExpression">Expression to sort returned data.</param>
        /// <param name="startRowIndex">Start row index.</param>
        /// <param name="maximumRows">Maximum rows to be returned.</param>
        /// <returns>Collection of filtered AccountsPayableReceivings sorted.</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReceivingCollection GetList(AccountsPayableReceivingCriteria accountspayablereceivingCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the database, but sorting and paging below run in memory over
            // the full filtered result.
            AccountsPayableReceivingCollection accountspayablereceivings = AccountsPayableReceivingDB.GetList(accountspayablereceivingCriteria);

            // A null or empty expression leaves the data layer's order untouched, so the
            // comparer's default expression is never reached from here.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sort data in the DataCollection
                accountspayablereceivings.Sort(new AccountsPayableReceivingComparer(sortExpression));
            }

            // Sorting must come before this step so the page is cut from the sorted order. For
            // example, startRowIndex 20 and maximumRows 10 return rows 20 to 29. A start past the
            // end gives an empty collection. Any negative start or non-positive maximum returns
            // every row.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // The page is a new collection, so the caller never gets a slice of the full list.
                return new AccountsPayableReceivingCollection(
                    accountspayablereceivings.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                // Unpaged calls return the same instance that was sorted in place.
                return accountspayablereceivings;
            }
        }
        #endregion

        #region SelectCountForGetList
        /// <summary>
        /// Mainly used by sproc_sqldatasource to perform row counting for the GetList sub.
        /// </summary>
        /// <param name="accountspayablereceivingCriteria">Criteria contains filter statements.</param>
        /// <returns>Number of rows affected.</returns>
        public static int SelectCountForGetList(AccountsPayableReceivingCriteria accountspayablereceivingCriteria)
        {
            // The count uses only the criteria. It matches the unpaged row count, not the size of
            // one page.
            return AccountsPayableReceivingDB.SelectCountForGetList(accountspayablereceivingCriteria);
        }
        #endregion

        #region GetItem
        /// <summary>
        /// Selects AccountsPayableReceivings from the database based on its primary key.
        /// </summary>
        /// <returns>A single matching AccountsPayableReceiving object.</returns> 
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableReceiving GetItem(int id)
        {
            // A missing id yields whatever the data layer returns for it; nothing is checked here.

            return AccountsPayableReceivingDB.GetItem(id);
        }
        #endregion

        #region Save
        /// <summary>
        /// Decides insert or update operation depending on current AccountsPayableReceiving id.
        /// Performs validation before attempting an insert or update.
        /// </summary>
        /// <param name="myAccountsPayableReceiving">AccountsPayableReceiving business object to be inserted or updated to database.</param>
        /// <returns>Primary key of inserted AccountsPayableReceiving, or number of rows affected by update operation.</returns>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountsPayableReceiving myAccountsPayableReceiving)
        {
            // Validation runs before any database or audit work, so an invalid object writes
            // nothing, not even audit rows.
            if (!myAccountsPayableReceiving.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountspayablereceiving. " +
                    "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress means the audit writes and the save below do not join any ambient
            // transaction the caller has open.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Check if there is a need for audit updating, 
                // by comparing the actual updated item in the database
                if (myAccountsPayableReceiving.mId != 0) AuditUpdate(myAccountsPayableReceiving);

                // For a new item the result is the new primary key. For an update it is what the
                // data layer returns, which becomes mId below.
                int result = AccountsPayableReceivingDB.Save(myAccountsPayableReceiving);

                // This tests mId before it is overwritten below. Moving the assignment above this
                // line would stop inserts from ever being audited.
                if (myAccountsPayableReceiving.mId == 0) AuditInsert(myAccountsPayableReceiving, result);

                // Whatever the data layer returned becomes mId, so the object carries its new key
                // after an insert.
                myAccountsPayableReceiving.mId = result;
                transaction.Complete();

                return result;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete operation. Deletes a record detected by the matching id within the myAccountsPayableReceiving object.
        /// </summary>
        /// <param name="myAccountsPayableReceiving">BusinessObject that contains the matching id for deletion.</param>
        /// <returns>Id of business object and its related record deleted.</returns>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsPayableReceiving myAccountsPayableReceiving)
        {
            // Only mId is used to find the row; the other fields matter only for the audit entry.
            bool result = AccountsPayableReceivingDB.Delete(myAccountsPayableReceiving.mId);

            // The audit entry is written only when the data layer reports that a row was deleted.
            if (result)
            {
                AuditDelete(myAccountsPayableReceiving);

                return myAccountsPayableReceiving.mId;
            }

            // A result of 0 tells the caller nothing was deleted, because 0 is also the id of an
            // unsaved item.
            return 0;
        }
        #endregion
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Audit records based on insert
        /// </summary>
        /// <param name="myAccountsPayableReceiving">Current AccountsPayableReceiving object</param>
        /// <param name="id">Id of inserted AccountsPayableReceiving</param>
        private static void AuditInsert(AccountsPayableReceiving myAccountsPayableReceiving, 
            int id)
        {
            // The entity code 34 must match the one in AuditDelete so every entry for this record
            // type is grouped together.
            AuditManager.AuditInsert(false,
                myAccountsPayableReceiving.mUserFullName,
                (int)Tables.qaQt_AccountsPayableReceiving,
                id,
                "Insert");
        }

        /// <summary>
        /// Audit records based on deletion
        /// </summary>
        /// <param name="myAccountsPayableReceiving">Current AccountsPayableReceiving object</param>
        private static void AuditDelete(AccountsPayableReceiving myAccountsPayableReceiving)
        {
            AuditManager.AuditDelete(false,
                myAccountsPayableReceiving.mUserFullName, 
                (int)Tables.qaQt_AccountsPayableReceiving,
                myAccountsPayableReceiving.mId,
                "Delete");
        }

        /// <summary>
        /// Audit records based on updates made
        /// </summary>
        /// <param name="myAccountsPayableReceiving">Updated AccountsPayableReceiving</param>
        private static void AuditUpdate(AccountsPayableReceiving myAccountsPayableReceiving)
        {
            // This reads the current database state. It is only correct while it runs before the
            // save in Save.
            AccountsPayableReceiving originalAccountsPayableReceiving = 
                AccountsPayableReceivingManager.GetItem(myAccountsPayableReceiving.mId);
            AuditCollection auditCollection = 
                AccountsPayableReceivingAudit.Audit(myAccountsPayableReceiving, originalAccountsPayableReceiving);

            // A null collection is skipped, so an update with nothing to report writes no audit
            // rows.
            if (auditCollection != null)
            {
                foreach (BusinessEntities.Audit a in auditCollection)
                {
                    AuditManager.AuditSave(false, a);
                }
            }
        }
        #endregion

        #region ACCOUNTSPAYABLERECEIVING COMPARER CLASS
        /// <summary>
        /// The expression is "Column" or "Column desc". The column is matched case-insensitively.
        /// </summary>
        private class AccountsPayableReceivingComparer : IComparer<AccountsPayableReceiving>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Initializes a new instance of the <see cref="AccountsPayableReceivingComparer" /> class.
            /// </summary>
            /// <param name="sortExpression">The sort expression.</param>
            public AccountsPayableReceivingComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // Save and the GetList overloads never reach this default, because GetList
                    // only builds a comparer for a non-empty expression.
                    sortExpression = "field_name desc";
                }

                // The leading space means a column whose name merely ends in "desc" without a
                // space is not treated as descending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // This strips the five characters of " desc". For example, "Field desc"
                    // becomes "Field".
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
            public int Compare(AccountsPayableReceiving x, AccountsPayableReceiving y)
            {
                int returnVal = 0;

                // Any column other than FIELD leaves returnVal at 0, so every pair compares equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        // Compares mRemarks ordinally, ignoring case. A null value sorts before
                        // any string.
                        returnVal = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // if descending order, flip the return val
                int direction = 1;
                if (_reverse)
                {
                    direction = -1;
                }

                // Negating flips the order for descending. A result of 0 stays 0.
                return (returnVal *= direction);
            }
            #endregion
        }
        #endregion
    }
}
