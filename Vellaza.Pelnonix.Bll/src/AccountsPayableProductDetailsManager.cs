/*
 * Business-layer access to accounts payable product detail rows. Reads pass criteria or an id to
 * AccountsPayableProductDetailsDB, and GetList sorts and pages the fetched collection in memory.
 * Save validates the row, audits an update before writing, logs an insert audit for a new row and
 * writes the assigned id back. Delete audits only a successful delete. AccountsPayableManager.Save
 * calls Save and Delete here for each product line after setting its parent id and user name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Transactions;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;

using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    [DataObject]
    public static class AccountsPayableProductDetailsManager
    {
        #region Basic Methods

        /// <summary>
        /// Each overload funnels into the four-argument GetList; an empty sort expression and -1
        /// paging arguments mean no sort and the whole list.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountsPayableProductDetailsCollection GetList()
        {
            AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria = new AccountsPayableProductDetailsCriteria();

            return GetList(accountspayableproductdetailsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableProductDetailsCollection GetList(string sortExpression)
        {
            AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria = new AccountsPayableProductDetailsCriteria();

            return GetList(accountspayableproductdetailsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableProductDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria = new AccountsPayableProductDetailsCriteria();

            return GetList(accountspayableproductdetailsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableProductDetailsCollection GetList(AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria)
        {
            return GetList(accountspayableproductdetailsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableProductDetailsCollection GetList(AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Only the criteria reach the data layer; sorting and paging below run in memory over
            // the full result.
            AccountsPayableProductDetailsCollection accountspayableproductdetailss = AccountsPayableProductDetailsDB.GetList(accountspayableproductdetailsCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                accountspayableproductdetailss.Sort(new AccountsPayableProductDetailsComparer(sortExpression));
            }

            // Both a non-negative start and a positive size are needed to page. Example: start 0
            // and size 25 return the first 25 rows; size 0 returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new AccountsPayableProductDetailsCollection(accountspayableproductdetailss.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return accountspayableproductdetailss;
            }
        }

        /// <summary>
        /// Only REMARKS and FIELD are recognized, both comparing mRemarks case-insensitively; any
        /// other column, including the default one below, makes every pair compare equal.
        /// </summary>
        private class AccountsPayableProductDetailsComparer : IComparer<AccountsPayableProductDetails>
        {
            private string _sortColumn;
            private bool _reverse;

            public AccountsPayableProductDetailsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The case-insensitive suffix test includes the space, so "Remarks DESC" sorts
                // descending, and the five-character cut below leaves "Remarks".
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

            public int Compare(AccountsPayableProductDetails x, AccountsPayableProductDetails y)
            {
                int CompareResult = 0;

                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        CompareResult = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int ReverseModifier = 1;

                if (_reverse)
                {
                    ReverseModifier = -1;
                }

                // Multiplying by -1 turns an ascending result into a descending one; equal pairs
                // stay 0.
                return CompareResult * ReverseModifier;
            }
        }

        /// <summary>
        /// Row count for the criteria, taken from the data layer and unaffected by sorting or
        /// paging.
        /// </summary>
        public static int SelectCountForGetList(AccountsPayableProductDetailsCriteria accountspayableproductdetailsCriteria)
        {
            return AccountsPayableProductDetailsDB.SelectCountForGetList(accountspayableproductdetailsCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableProductDetails GetItem(int id)
        {

            return AccountsPayableProductDetailsDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountsPayableProductDetails myAccountsPayableProductDetails)
        {
            // An invalid row throws before any audit or write happens.
            if (!myAccountsPayableProductDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountspayableproductdetails. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps these calls out of any transaction the caller has open, including the
            // header save that calls this method.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit reloads the stored row to diff against, so it must precede the
                // save that overwrites it.
                if (myAccountsPayableProductDetails.mId != 0) AuditUpdate(myAccountsPayableProductDetails);
                int myAccountsPayableProductDetailsId = AccountsPayableProductDetailsDB.Save(myAccountsPayableProductDetails);

                #region "Audit"
                // mId is still 0 here for a new row because the id is written back only
                // afterwards; that order is what lets the insert audit fire.
                if (myAccountsPayableProductDetails.mId == 0) AuditInsert(myAccountsPayableProductDetails, myAccountsPayableProductDetailsId);
                #endregion

                #region  "Update the Passed Entity"
                myAccountsPayableProductDetails.mId = myAccountsPayableProductDetailsId;
                #endregion

                transaction.Complete();

                return myAccountsPayableProductDetailsId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsPayableProductDetails myAccountsPayableProductDetails)
        {
            // The audit is written only when the data layer reports a deleted row; otherwise 0 is
            // returned.
            if (AccountsPayableProductDetailsDB.Delete(myAccountsPayableProductDetails.mId))
            {
                AuditDelete(myAccountsPayableProductDetails);

                return myAccountsPayableProductDetails.mId;
            }
            else
            {
                return 0;
            }
        }

        #region "AUDITS"
        /// <summary>
        /// Audit rows take mUserFullName, which the header save copies onto each product line
        /// before calling here.
        /// </summary>
        private static void AuditInsert(AccountsPayableProductDetails myAccountsPayableProductDetails, int id)
        {
            AuditManager.AuditInsert(false, myAccountsPayableProductDetails.mUserFullName, (int)Tables.qaQt_AccountsPayableProductDetails, id, "Insert");
        }

        private static void AuditDelete(AccountsPayableProductDetails myAccountsPayableProductDetails)
        {
            AuditManager.AuditDelete(false, myAccountsPayableProductDetails.mUserFullName, (int)Tables.qaQt_AccountsPayableProductDetails, myAccountsPayableProductDetails.mId, "Delete");
        }

        /// <summary>
        /// Diffs the incoming row against the stored one; each returned audit item is saved, and a
        /// null result saves nothing.
        /// </summary>
        private static void AuditUpdate(AccountsPayableProductDetails myAccountsPayableProductDetails)
        {
            //Step 1: Get original record
            AccountsPayableProductDetails myAccountsPayableProductDetailsRerference = GetItem(myAccountsPayableProductDetails.mId);

            //Step 2: Audit -Edited records
            AuditCollection AuditItems = AccountsPayableProductDetailsAudit.Audit(myAccountsPayableProductDetails, myAccountsPayableProductDetailsRerference);
            if (AuditItems != null)
            {
                foreach (BusinessEntities.Audit objItem in AuditItems)
                {
                    AuditManager.AuditSave(false, objItem);
                }
            }
        }
        #endregion
        #endregion
    }
}
