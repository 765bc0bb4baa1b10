/*
 * Serves account category records: list queries are filtered by AccountCategoryDB from a criteria
 * object, then sorted and paged in memory, and single records are loaded by id. Each GetList
 * overload forwards to the four-argument one, with no sort and paging values of -1 as defaults.
 * Save and Delete write through AccountCategoryDB and log to AuditManager. An update is compared
 * against the stored row before that row is overwritten. The nested comparer turns a sort
 * expression such as "remarks desc" into an ordering on mRemarks.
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
    /// business logic layer for the account_category table
    /// </summary>
    [DataObject]
    public static class AccountCategoryManager
    {
        #region "Data Select Methods"
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountCategoryCollection GetList()
        {
            AccountCategoryCriteria myAccountCategoryCriteria = new AccountCategoryCriteria();
            return GetList(myAccountCategoryCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountCategoryCollection GetList(String sortExpression)
        {
            AccountCategoryCriteria myAccountCategoryCriteria = new AccountCategoryCriteria();
            return GetList(myAccountCategoryCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountCategoryCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountCategoryCriteria myAccountCategoryCriteria = new AccountCategoryCriteria();
            return GetList(myAccountCategoryCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountCategoryCollection GetList(AccountCategoryCriteria accountcategoryCriteria)
        {
            return GetList(accountcategoryCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// AccountCategoryDB applies the criteria, and sorting and paging happen afterwards in
        /// memory on the whole fetched list. Every matching row is therefore loaded even when only
        /// one page is asked for.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountCategoryCollection GetList(AccountCategoryCriteria accountcategoryCriteria, String sortExpression, int startRowIndex, int maximumRows)
        {
            AccountCategoryCollection myAccountCategoryCollection = AccountCategoryDB.GetList(accountcategoryCriteria);

            // A null or empty expression keeps the order the data layer returned, and no comparer
            // is built.
            if (!String.IsNullOrEmpty(sortExpression))
            {
                myAccountCategoryCollection.Sort(new AccountCategoryComparer(sortExpression));
            }

            // Paging applies only when both values are usable. A startRowIndex of 20 with
            // maximumRows 10 returns the rows at positions 20 to 29 of the sorted list, and a
            // start past the end gives an empty collection. A negative start or a maximumRows of 0
            // returns the whole list.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new AccountCategoryCollection(
                myAccountCategoryCollection.Skip(startRowIndex)
                .Take(maximumRows).ToList());
            else
                return myAccountCategoryCollection;
        }

        public static int SelectCountForGetList(AccountCategoryCriteria accountcategoryCriteria)
        {
            return AccountCategoryDB.SelectCountForGetList(accountcategoryCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountCategory GetItem(int id)
        {
            return AccountCategoryDB.GetItem(id);
        }

        #endregion

        #region "Data Update Methods"

        /// <summary>
        /// One method covers inserts and updates: an mId of 0 marks a new record, and any other
        /// value marks an existing one.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountCategory myAccountCategory)
        {
            if (!myAccountCategory.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountcategory. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the audit writes and the save outside any ambient transaction of the
            // caller, so a rollback of the caller's transaction does not undo them.
            using (System.Transactions.TransactionScope ts
            = new System.Transactions.TransactionScope(
            System.Transactions.TransactionScopeOption.Suppress))
            {
               
	            // The update audit must run before the save. It reloads the stored row to compare
	            // against, and after the save that row would already hold the new values.
	            if(myAccountCategory.mId != 0) AuditUpdate(myAccountCategory);

                int id = AccountCategoryDB.Save(myAccountCategory);

                // The insert audit comes after the save because it needs the id that
                // AccountCategoryDB.Save returns.
                if (myAccountCategory.mId == 0) AuditInsert(myAccountCategory, id);
                myAccountCategory.mId = id;
                ts.Complete();
                return id;
            }
        }
	
        /// <summary>
        /// Returns the deleted id when AccountCategoryDB reports success, or 0 when it does not.
        /// The delete audit is written only on success.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountCategory myAccountCategory)
        {
            if (AccountCategoryDB.Delete(myAccountCategory.mId))
            {
           	AuditDelete(myAccountCategory);
                return myAccountCategory.mId;
            }
            return 0;
        }

	#endregion

        //
        // Start of Audit methods
        //

        private static void AuditInsert(AccountCategory myAccountCategory, int id)
        {
	    AuditManager.AuditInsert(false, myAccountCategory.mUserFullName, (int)Tables.qaQt_AccountCategory, id, "Insert");
        }

        private static void AuditDelete(AccountCategory myAccountCategory)
        {
            AuditManager.AuditDelete(false, myAccountCategory.mUserFullName, (int)Tables.qaQt_AccountCategory, myAccountCategory.mId, "Delete");
        }

        /// <summary>
        /// The entity is compared with its stored copy. When AccountCategoryAudit.Audit returns
        /// null nothing is recorded; otherwise each resulting entry is saved on its own.
        /// </summary>
        private static void AuditUpdate(AccountCategory myAccountCategory)
        {    
            AccountCategory myOldAccountCategory = AccountCategoryManager.GetItem(myAccountCategory.mId);
            AuditCollection myAuditCollection = AccountCategoryAudit.Audit(myAccountCategory, myOldAccountCategory);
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

        #region Nested type: AccountCategoryComparer

        /// <summary>
        /// this method will sort AccountCategory entities
        /// you must specify AccountCategoryComparer(fieldname) for sortExpression
        /// it can accept [fieldname] and will automatically sort in ascending order
        /// it can also accept [fieldname] desc and will automatically sort in descending order
        /// where fieldname will be one of singular of the property names of the AccountCategory entity
        /// Usage thru aspx on a gridview: sortExpression="fieldname"
        /// or thru code: myAccountCategoryCollection.Sort(new AccountCategoryComparer("[fieldname]"));
        /// </summary>
        private class AccountCategoryComparer : IComparer<AccountCategory>
        {
            private readonly string _sortColumn;
            private readonly bool _reverse;

            public AccountCategoryComparer(string sortExpression)
            {
                if(String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Descending is detected by a case-insensitive " desc" suffix. For "Remarks DESC",
                // _reverse is true and the last five characters are cut, leaving "Remarks".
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

            public int Compare(AccountCategory x, AccountCategory y)
            {
                int compareVal = 0;

                // Column names match case-insensitively. Any column other than REMARKS or FIELD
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

                // Multiplying by -1 turns each ascending result into its descending counterpart; a
                // result of 0 stays 0.
                if(_reverse)
                {
                    multiplier = -1;
                }

                return (compareVal*multiplier);
            }
        }

        #endregion
    }
}
