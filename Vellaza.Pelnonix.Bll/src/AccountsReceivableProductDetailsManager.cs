/*
 * Business-layer access to accounts receivable product detail records. Every GetList overload
 * funnels into one method that loads matching rows through AccountsReceivableProductDetailsDB,
 * optionally sorts them with the private comparer and optionally returns one page. Save validates
 * first, then writes inside a suppressed transaction scope, auditing updates before the write and
 * inserts after it. Delete audits only when the database reports success. All audit records go
 * through AuditManager and carry the entity's mUserFullName.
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
    /// The attributes let data source controls find the select, update and delete methods by kind;
    /// true marks the default of each.
    /// </summary>
    [DataObject]
    public static class AccountsReceivableProductDetailsManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountsReceivableProductDetailsCollection GetList()
        {
            // Default criteria, no sort and -1 paging values: the full overload returns the loaded
            // collection as it came from the database.
            AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria = new AccountsReceivableProductDetailsCriteria();
            return GetList(accountsreceivableproductdetailsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableProductDetailsCollection GetList(string sortExpression)
        {
            AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria = new AccountsReceivableProductDetailsCriteria();
            // Sorts the default result set without paging, since both paging arguments are -1.
            return GetList(accountsreceivableproductdetailsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableProductDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria = new AccountsReceivableProductDetailsCriteria();
            // Pages the default result set without sorting; the page follows database order.
            return GetList(accountsreceivableproductdetailsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableProductDetailsCollection GetList(AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria)
        {
            return GetList(accountsreceivableproductdetailsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableProductDetailsCollection GetList(AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering is done by the data layer from the criteria; sorting and paging happen
            // afterwards in memory on the full result.
            AccountsReceivableProductDetailsCollection myAccountsReceivableProductDetailsCollection = AccountsReceivableProductDetailsDB.GetList(accountsreceivableproductdetailsCriteria);
            //apply sorting
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // An empty or null expression leaves the data layer's order untouched, because the
                // comparer is never built.
                myAccountsReceivableProductDetailsCollection.Sort(new AccountsReceivableProductDetailsComparer(sortExpression));
            }

            //apply paging
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Both conditions must hold for paging. For example, start 0 and maximum 25 return
                // the first 25 sorted items, or all of them if fewer exist; the page is a new
                // collection, separate from the loaded one.
                return new AccountsReceivableProductDetailsCollection(myAccountsReceivableProductDetailsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            //don't apply paging
            {
                // Without paging the caller receives the same collection instance that was loaded
                // and possibly sorted.
                return myAccountsReceivableProductDetailsCollection;
            }
        }

        public static int SelectCountForGetList(AccountsReceivableProductDetailsCriteria accountsreceivableproductdetailsCriteria)
        {
            // Takes the same criteria as GetList, so the count matches the unpaged list a paged
            // caller is moving through.
            return AccountsReceivableProductDetailsDB.SelectCountForGetList(accountsreceivableproductdetailsCriteria);
        }
		
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsReceivableProductDetails GetItem(int id) {
            //return found object
            return AccountsReceivableProductDetailsDB.GetItem(id);
        }


        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountsReceivableProductDetails myAccountsReceivableProductDetails) {
            //validate object
            if (!myAccountsReceivableProductDetails.Validate()) {
                // Callers should run Validate themselves first; a failed check ends Save with this
                // exception before any database or audit call.
                throw new InvalidSaveOperationException("Can't save an invalid accountsreceivableproductdetails. Please make sure Validate() returns true before you call Save.");
            }
            
            //save (insert/update) object
			using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress)) {
				// The update audit must come before the save: it compares the incoming object with
				// the row still held in the database.
				if (myAccountsReceivableProductDetails.mId != 0) AuditUpdate(myAccountsReceivableProductDetails);

				int _result = AccountsReceivableProductDetailsDB.Save(myAccountsReceivableProductDetails);

				// This check still sees the pre-save mId, so a new entity gets an insert audit
				// carrying the id returned by the save.
				if (myAccountsReceivableProductDetails.mId == 0)  AuditInsert(myAccountsReceivableProductDetails, _result);
				// Writing the new id back means a later Save of the same object is treated as an
				// update.
				myAccountsReceivableProductDetails.mId = _result;
                ts.Complete();
				return _result;
			} 
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsReceivableProductDetails myAccountsReceivableProductDetails) {
            //delete the object
            if (AccountsReceivableProductDetailsDB.Delete(myAccountsReceivableProductDetails.mId)) {
                AuditDelete(myAccountsReceivableProductDetails);
				return myAccountsReceivableProductDetails.mId;
            }
            else {
                return 0;
            }
        }
		
        private static void AuditInsert(AccountsReceivableProductDetails myAccountsReceivableProductDetails, Int32 id) {
            AuditManager.AuditInsert(false, myAccountsReceivableProductDetails.mUserFullName, (int) AuditTableType.AccountsReceivableProductDetails, id, "Insert");
        }
		
        private static void AuditDelete(AccountsReceivableProductDetails myAccountsReceivableProductDetails){
            AuditManager.AuditDelete(false, myAccountsReceivableProductDetails.mUserFullName, (int) AuditTableType.AccountsReceivableProductDetails, myAccountsReceivableProductDetails.mId, "Delete");
        }
        private static void AuditUpdate(AccountsReceivableProductDetails myAccountsReceivableProductDetails){
            // Fetches the stored row by id, which Save calls before overwriting it.
            AccountsReceivableProductDetails audit_accountsreceivableproductdetails = GetItem(myAccountsReceivableProductDetails.mId);
            AuditCollection myAuditCollection = AccountsReceivableProductDetailsAudit.Audit(myAccountsReceivableProductDetails, audit_accountsreceivableproductdetails);
            // A null audit collection means nothing is recorded; otherwise each entry is saved
            // separately.
            if (myAuditCollection != null) {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection) {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
		
        /// <summary>
        /// Parses the sort expression once in the constructor, then uses the parsed column and
        /// direction on every comparison during Sort.
        /// </summary>
        private class AccountsReceivableProductDetailsComparer : IComparer<AccountsReceivableProductDetails>
        {
            private string _sortColumn;
            
            private bool _reverse;

            public AccountsReceivableProductDetailsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // A trailing " desc" is detected without regard to case; for "remarks desc" the
                // column left after cutting five characters is "remarks".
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

            public int Compare(AccountsReceivableProductDetails x, AccountsReceivableProductDetails y)
            {
                int result = 0;

                // Only REMARKS and FIELD are recognised, and both order by mRemarks ignoring case;
                // any other column makes items compare equal.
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
                // The multiplier flips the sign for descending order; it leaves 0 unchanged.
                return result * _multiplier;
            }
        }
    }
}
