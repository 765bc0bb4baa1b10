/*
 * Business-layer access to account type records. List reads load every row matching a criteria
 * object from AccountTypeDB, then may sort it in memory with the nested comparer and cut out one
 * page. Save and Delete write through AccountTypeDB and record audit entries via AuditManager.
 * Save depends on call order: an update is audited against the stored row before that row is
 * overwritten, while an insert is audited only after the database returns the new id, which is
 * then written back into the entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;

using System.Transactions;
using Vellaza.Pelnonix;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Audit;

 namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// The DataObject and DataObjectMethod attributes expose these methods to design-time data
    /// source tools as select, update and delete operations; the true flag marks the default method
    /// of each kind.
    /// </summary>
    [DataObject]
    public static class AccountTypeManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountTypeCollection GetList()
        {
            // A new criteria object keeps its default values. An empty sort and -1 paging
            // arguments tell the full overload to skip both sorting and paging.
            AccountTypeCriteria accounttypeCriteria = new AccountTypeCriteria();
            return GetList(accounttypeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountTypeCollection GetList(string sortExpression)
        {
            AccountTypeCriteria accounttypeCriteria = new AccountTypeCriteria();
            return GetList(accounttypeCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountTypeCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountTypeCriteria accounttypeCriteria = new AccountTypeCriteria();
            return GetList(accounttypeCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountTypeCollection GetList(AccountTypeCriteria accounttypeCriteria)
        {
            return GetList(accounttypeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountTypeCollection GetList(AccountTypeCriteria accounttypeCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole matching set is loaded first; sorting and paging below run in memory on
            // that collection.
            AccountTypeCollection myAccountTypeCollection = AccountTypeDB.GetList(accounttypeCriteria);
            //apply sorting
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Only the REMARKS and FIELD column names give an ordering; any other name makes
                // every pair compare equal.
                myAccountTypeCollection.Sort(new AccountTypeComparer(sortExpression));
            }

            //apply paging
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Paging runs after sorting, so the page comes from the sorted order. For example,
                // start 20 and maximum 10 skip 20 items and copy the next 10 (indexes 20 to 29)
                // into a new collection; a start past the end gives an empty one.
                return new AccountTypeCollection(myAccountTypeCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            //don't apply paging
            {
                // A negative start, or a maximum of zero or less, returns the loaded collection
                // itself rather than a copy.
                return myAccountTypeCollection;
            }
        }

        /// <summary>
        /// Counts in the database, not in a loaded collection, so paged callers get the total
        /// without fetching every row.
        /// </summary>
        public static int SelectCountForGetList(AccountTypeCriteria accounttypeCriteria)
        {
            return AccountTypeDB.SelectCountForGetList(accounttypeCriteria);
        }
		
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountType GetItem(int id) {
            //return found object
            return AccountTypeDB.GetItem(id);
        }


        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountType myAccountType) {
            //validate object
            if (!myAccountType.Validate()) {
                // Nothing is written or audited for an entity that fails validation.
                throw new InvalidSaveOperationException("Can't save an invalid accounttype. Please make sure Validate() returns true before you call Save.");
            }
            
            //save (insert/update) object
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress)) {
				// Non-zero mId means an existing row. It is audited before the save because
				// AuditUpdate reads the stored row to compare against.
				if (myAccountType.mId != 0) AuditUpdate(myAccountType);

				int _result = AccountTypeDB.Save(myAccountType);

				// mId is still the value from before the save, so only new entities are audited as
				// inserts, using the id the save returned.
				if (myAccountType.mId == 0)  AuditInsert(myAccountType, _result);
				myAccountType.mId = _result;
                ts.Complete();
				return _result;
			} 
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountType myAccountType) {
            //delete the object
            if (AccountTypeDB.Delete(myAccountType.mId)) {
                // Only a delete the database reports as successful is audited; 0 is returned
                // otherwise.
                AuditDelete(myAccountType);
				return myAccountType.mId;
            }
            else {
                return 0;
            }
        }
		
        private static void AuditInsert(AccountType myAccountType, Int32 id) {
            AuditManager.AuditInsert(false, myAccountType.mUserFullName, (int) AuditTableType.AccountType, id, "Insert");
        }
		
        private static void AuditDelete(AccountType myAccountType){
            AuditManager.AuditDelete(false, myAccountType.mUserFullName, (int) AuditTableType.AccountType, myAccountType.mId, "Delete");
        }
        private static void AuditUpdate(AccountType myAccountType){
            // Reads the stored version, which is only still the old one because Save calls this
            // before writing.
            AccountType audit_accounttype = GetItem(myAccountType.mId);
            AuditCollection myAuditCollection = AccountTypeAudit.Audit(myAccountType, audit_accounttype);
            if (myAuditCollection != null) {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection) {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
		
        private class AccountTypeComparer : IComparer<AccountType>
        {
            private string _sortColumn;
            
            private bool _reverse;

            public AccountTypeComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The suffix test ignores case, so "Remarks DESC" also sets descending order; the
                // five characters of " desc" are then cut off, leaving "Remarks".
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

            public int Compare(AccountType x, AccountType y)
            {
                int result = 0;

                // Matching is case-insensitive. REMARKS and FIELD both compare mRemarks ordinally
                // ignoring case, and an unmatched column leaves result at 0.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int _multiplier = 1;
                
                if (_reverse)
                {
                    _multiplier = -1;
                }
                // Descending order negates the comparison, so 1 becomes -1 and 0 stays 0.
                return result * _multiplier;
            }
        }
    }
}
