/*
 * Handles account group records: lists come from AccountGroupDB filtered by criteria, are
 * optionally sorted with the nested comparer and optionally cut to one page in memory, and single
 * rows are fetched by id. Save requires Validate to pass and tells insert from update by an mId of
 * 0. It logs through AuditManager. Delete logs only when AccountGroupDB reports the row removed.
 * The audit writes and the save run in a suppressed transaction scope, outside any transaction the
 * caller has open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// business logic layer for the account_group table
    /// </summary>
    [DataObject]
    public static class AccountGroupManager
    {
        #region "Data Select Methods"
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountGroupCollection GetList()
        {
            AccountGroupCriteria myAccountGroupCriteria = new AccountGroupCriteria();
            return GetList(myAccountGroupCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountGroupCollection GetList(String sortExpression)
        {
            AccountGroupCriteria myAccountGroupCriteria = new AccountGroupCriteria();
            return GetList(myAccountGroupCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountGroupCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountGroupCriteria myAccountGroupCriteria = new AccountGroupCriteria();
            return GetList(myAccountGroupCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountGroupCollection GetList(AccountGroupCriteria accountgroupCriteria)
        {
            return GetList(accountgroupCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// All filtering is done by AccountGroupDB. The sort and the page slice are applied
        /// afterwards to the full result in memory, in that order, so a page reflects the sorted
        /// order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountGroupCollection GetList(AccountGroupCriteria accountgroupCriteria, String sortExpression, int startRowIndex, int maximumRows)
        {
            AccountGroupCollection myAccountGroupCollection = AccountGroupDB.GetList(accountgroupCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                myAccountGroupCollection.Sort(new AccountGroupComparer(sortExpression));
            }

            // A start of 5 with maximumRows 5 returns the rows at positions 5 to 9. A negative
            // start or a non-positive maximumRows skips paging and returns the full list.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new AccountGroupCollection(
                myAccountGroupCollection.Skip(startRowIndex)
                .Take(maximumRows).ToList());
            else
                return myAccountGroupCollection;
        }

        /// <summary>
        /// Returns the data layer's count for the criteria, independent of any sort or page.
        /// </summary>
        public static int SelectCountForGetList(AccountGroupCriteria accountgroupCriteria)
        {
            return AccountGroupDB.SelectCountForGetList(accountgroupCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountGroup GetItem(int id)
        {
            return AccountGroupDB.GetItem(id);
        }

        #endregion

        #region "Data Update Methods"

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountGroup myAccountGroup)
        {
            // Saving an entity that fails Validate throws InvalidSaveOperationException, and
            // nothing is audited or stored.
            if (!myAccountGroup.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountgroup. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress detaches the audit writes and the save from any ambient transaction, so a
            // rollback of the caller's transaction does not undo them.
            using (System.Transactions.TransactionScope ts
            = new System.Transactions.TransactionScope(
            System.Transactions.TransactionScopeOption.Suppress))
            {
               
	            // For an existing row the audit has to run first, because it reads the stored
	            // values that the save is about to overwrite.
	            if(myAccountGroup.mId != 0) AuditUpdate(myAccountGroup);

                int id = AccountGroupDB.Save(myAccountGroup);

                // Only a new record gets an insert audit, and only after the save has produced its
                // id.
                if (myAccountGroup.mId == 0) AuditInsert(myAccountGroup, id);
                myAccountGroup.mId = id;
                ts.Complete();
                return id;
            }
        }
	
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountGroup myAccountGroup)
        {
            // The deleted id is returned only when AccountGroupDB.Delete succeeds, and the delete
            // is audited only then. Otherwise the result is 0.
            if (AccountGroupDB.Delete(myAccountGroup.mId))
            {
           	AuditDelete(myAccountGroup);
                return myAccountGroup.mId;
            }
            return 0;
        }

	#endregion

        //
        // Start of Audit methods
        //

        private static void AuditInsert(AccountGroup myAccountGroup, int id)
        {
	    AuditManager.AuditInsert(false, myAccountGroup.mUserFullName, (int)Tables.qaQt_AccountGroup, id, "Insert");
        }

        private static void AuditDelete(AccountGroup myAccountGroup)
        {
            AuditManager.AuditDelete(false, myAccountGroup.mUserFullName, (int)Tables.qaQt_AccountGroup, myAccountGroup.mId, "Delete");
        }

        private static void AuditUpdate(AccountGroup myAccountGroup)
        {    
            // Compares the entity with the row currently stored under its mId. Each entry produced
            // by AccountGroupAudit.Audit is saved separately, and a null collection records
            // nothing.
            AccountGroup myOldAccountGroup = AccountGroupManager.GetItem(myAccountGroup.mId);
            AuditCollection myAuditCollection = AccountGroupAudit.Audit(myAccountGroup, myOldAccountGroup);
            if(myAuditCollection != null)
            {
                foreach(BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

        //
        // End of Audit methods
        //

        #region Nested type: AccountGroupComparer

        /// <summary>
        /// this method will sort AccountGroup entities
        /// you must specify AccountGroupComparer(fieldname) for sortExpression
        /// it can accept [fieldname] and will automatically sort in ascending order
        /// it can also accept [fieldname] desc and will automatically sort in descending order
        /// where fieldname will be one of singular of the property names of the AccountGroup entity
        /// Usage thru aspx on a gridview: sortExpression="fieldname"
        /// or thru code: myAccountGroupCollection.Sort(new AccountGroupComparer("[fieldname]"));
        /// </summary>
        private class AccountGroupComparer : IComparer<AccountGroup>
        {
            private readonly string _sortColumn;
            private readonly bool _reverse;

            public AccountGroupComparer(string sortExpression)
            {
                if(String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The expression is upper-cased and tested for a trailing " desc". When found, the
                // last five characters are removed, so "remarks desc" sorts on "remarks" in
                // reverse.
                _reverse =
                    sortExpression.ToUpperInvariant().EndsWith(
                        " desc", StringComparison.OrdinalIgnoreCase);

                if(_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                } else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(AccountGroup x, AccountGroup y)
            {
                int compareVal = 0;

                // REMARKS and FIELD both order by mRemarks, ignoring case. Any other column name
                // leaves compareVal at 0, so every pair compares as equal.
                switch(_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD": //[field]
                        compareVal = string.Compare(
                            x.mRemarks, y.mRemarks,
                            StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int multiplier = 1;

                if(_reverse)
                {
                    multiplier = -1;
                }

                // The sign of the comparison is flipped for descending sorts; equal pairs stay 0.
                return (compareVal*multiplier);
            }
        }

        #endregion
    }
}
