/*
 * Business-layer access to accounts receivable sales records. Two supplier-based reads pass
 * straight through to AccountsReceivableSalesDB. The GetList overloads all end in one method that
 * loads by criteria, then optionally sorts in memory with a private comparer and returns one page.
 * Save validates, then, inside a suppressed transaction scope, audits an update against the stored
 * row before writing, or audits an insert with the new id after writing. Delete records an audit
 * entry only when the data layer reports success. Audit entries go through AuditManager under the
 * entity's mUserFullName.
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
    [DataObject]
    public static class AccountsReceivableSalesManager
    {
		/// <summary>
		/// Passes the supplier id to the data layer and returns its result unchanged, without
		/// sorting or paging.
		/// </summary>
		public static AccountsReceivableSalesCollection GetListReceivingCRV(int supplier_id)
        {
            return AccountsReceivableSalesDB.GetListReceivingCRV(supplier_id);
        }
        /// <summary>
        /// A direct pass-through as well; any filtering by supplier is done entirely by the data
        /// layer.
        /// </summary>
        public static AccountsReceivableSalesCollection GetListReceiving(int supplier_id)
        {
            return AccountsReceivableSalesDB.GetListReceiving(supplier_id);
        }

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountsReceivableSalesCollection GetList()
        {
            // Default criteria with no sort and no paging; the full overload hands back the loaded
            // collection as is.
            AccountsReceivableSalesCriteria accountsreceivablesalesCriteria = new AccountsReceivableSalesCriteria();
            return GetList(accountsreceivablesalesCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableSalesCollection GetList(string sortExpression)
        {
            AccountsReceivableSalesCriteria accountsreceivablesalesCriteria = new AccountsReceivableSalesCriteria();
            return GetList(accountsreceivablesalesCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableSalesCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountsReceivableSalesCriteria accountsreceivablesalesCriteria = new AccountsReceivableSalesCriteria();
            return GetList(accountsreceivablesalesCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableSalesCollection GetList(AccountsReceivableSalesCriteria accountsreceivablesalesCriteria)
        {
            return GetList(accountsreceivablesalesCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableSalesCollection GetList(AccountsReceivableSalesCriteria accountsreceivablesalesCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole criteria match is fetched before the in-memory sort and page steps.
            AccountsReceivableSalesCollection myAccountsReceivableSalesCollection = AccountsReceivableSalesDB.GetList(accountsreceivablesalesCriteria);
            //apply sorting
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Ordering only changes for the REMARKS or FIELD column names; other names compare
                // every pair as equal.
                myAccountsReceivableSalesCollection.Sort(new AccountsReceivableSalesComparer(sortExpression));
            }

            //apply paging
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Example: start 10 and maximum 5 skip ten sorted items and copy the next five
                // (indexes 10 to 14) into a new collection. A start beyond the end yields an empty
                // one.
                return new AccountsReceivableSalesCollection(myAccountsReceivableSalesCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            //don't apply paging
            {
                // Reached when start is negative or maximum is zero or less; the loaded collection
                // itself is returned, not a copy.
                return myAccountsReceivableSalesCollection;
            }
        }

        public static int SelectCountForGetList(AccountsReceivableSalesCriteria accountsreceivablesalesCriteria)
        {
            // The count comes from the database for the same criteria, so it covers all matches,
            // not one page.
            return AccountsReceivableSalesDB.SelectCountForGetList(accountsreceivablesalesCriteria);
        }
		
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableSales GetItem(int id) {
            //return found object
            return AccountsReceivableSalesDB.GetItem(id);
        }


        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountsReceivableSales myAccountsReceivableSales) {
            //validate object
            if (!myAccountsReceivableSales.Validate()) {
                // Saving stops here for an entity that fails Validate; no write or audit has
                // happened yet.
                throw new InvalidSaveOperationException("Can't save an invalid accountspayablereceiving. Please make sure Validate() returns true before you call Save.");
            }
            
            //save (insert/update) object
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress)) {
				// A non-zero mId marks an existing row. It is audited first because AuditUpdate
				// loads the stored row to compare with the new values.
				if (myAccountsReceivableSales.mId != 0) AuditUpdate(myAccountsReceivableSales);

				int _result = AccountsReceivableSalesDB.Save(myAccountsReceivableSales);

				// The mId checked here is still the pre-save value. That limits the insert audit
				// to new entities and gives it the id from the save.
				if (myAccountsReceivableSales.mId == 0)  AuditInsert(myAccountsReceivableSales, _result);
				// Storing the returned id sends the next Save of this object down the update path.
				myAccountsReceivableSales.mId = _result;
                ts.Complete();
				return _result;
			} 
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsReceivableSales myAccountsReceivableSales) {
            //delete the object
            if (AccountsReceivableSalesDB.Delete(myAccountsReceivableSales.mId)) {
                AuditDelete(myAccountsReceivableSales);
				return myAccountsReceivableSales.mId;
            }
            else {
                return 0;
            }
        }
		
        private static void AuditInsert(AccountsReceivableSales myAccountsReceivableSales, Int32 id) {
            AuditManager.AuditInsert(false, myAccountsReceivableSales.mUserFullName, (int) AuditTableType.AccountsReceivableSales, id, "Insert");
        }
		
        private static void AuditDelete(AccountsReceivableSales myAccountsReceivableSales){
            AuditManager.AuditDelete(false, myAccountsReceivableSales.mUserFullName, (int) AuditTableType.AccountsReceivableSales, myAccountsReceivableSales.mId, "Delete");
        }
        private static void AuditUpdate(AccountsReceivableSales myAccountsReceivableSales){
            // Loads the row as currently stored, which is why Save calls this before the database
            // write.
            AccountsReceivableSales audit_accountsreceivablesales = GetItem(myAccountsReceivableSales.mId);
            AuditCollection myAuditCollection = AccountsReceivableSalesAudit.Audit(myAccountsReceivableSales, audit_accountsreceivablesales);
            // Null means nothing to audit; otherwise each entry is saved on its own.
            if (myAuditCollection != null) {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection) {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
		
        private class AccountsReceivableSalesComparer : IComparer<AccountsReceivableSales>
        {
            private string _sortColumn;
            
            private bool _reverse;

            public AccountsReceivableSalesComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // Case is ignored when looking for the " desc" suffix, so "Remarks DESC" sorts
                // descending on column "Remarks" once five characters are cut.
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

            public int Compare(AccountsReceivableSales x, AccountsReceivableSales y)
            {
                int result = 0;

                // Case-insensitive match: REMARKS and FIELD both order by mRemarks with an ordinal
                // case-insensitive compare, and anything else leaves result at 0.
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
                // For descending order the result is negated, turning -1 into 1.
                return result * _multiplier;
            }
        }
    }
}
