/*
 * Business-layer entry points for accounts payable records. Every read passes its criteria or id
 * straight to AccountsPayableDB; only GetList adds work, sorting the fetched collection in memory
 * and then cutting a page from it. Save validates the header, audits changes against the stored
 * copy, and writes the header. It then saves or deletes each child collection under the header id,
 * logs an insert audit and writes the id back onto the entity. Audit rows carry the header's
 * mUserFullName, which Save also copies onto every child it touches.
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
using System.Collections;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// The DataObject attributes let design-time data-source tools list these static methods as
    /// select, update and delete operations; the true flag marks the default method of each kind.
    /// </summary>
    [DataObject]
    public static class AccountsPayableManager
    {
        public static AccountsPayableCollection GetListSummary(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.GetListSummary(accountspayableCriteria);
        }

        public static AccountsPayableCollection GetListClosed(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.GetListClosed(accountspayableCriteria);
        }

        public static AccountsPayableCollection GetListPerSeries(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.GetListPerSeries(accountspayableCriteria);
        }

        #region "Additional Reports"

        public static AccountsPayableCollection GetListOutstandingAPAccountCode()
        {
            return AccountsPayableDB.GetListOutstandingAPAccountCode();
        }

        public static AccountsPayableCollection GetListOutstanding(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.GetListOutstanding(accountspayableCriteria);
        }

        public static AccountsPayableCollection GetListAgingScheduleListDetails(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.GetListAgingScheduleListDetails(accountspayableCriteria);
        }

        public static AccountsPayableCollection GetListAgingScheduleListAccounts()
        {
            // A new criteria object with its default values is passed, so this overload takes no
            // input and its result depends only on those defaults.
            AccountsPayableCriteria accountspayableCriteria = new AccountsPayableCriteria();
            return AccountsPayableDB.GetListAgingScheduleListAccounts(accountspayableCriteria);
        }

        public static AccountsPayableCollection GetListAgingScheduleList(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.GetListAgingScheduleList(accountspayableCriteria);
        }

        public static AccountsPayableCollection GetListSubsidiaryLedger(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.GetListSubsidiaryLedger(accountspayableCriteria);
        }

        #endregion

        #region "ManageTransactionAP"

        public static AccountsPayableCollection GetRecurringDateByRange(AccountsPayableCriteria criteria)
        {
            return AccountsPayableDB.GetRecurringDateByRange(criteria);
        }

        public static AccountsPayableCollection GetListOpen(int id, int transaction_book_id)
        {
            return AccountsPayableDB.GetListOpen(id, transaction_book_id);
        }

        #endregion

        #region "PrintComponent"

        public static AccountsPayableCollection GetListPrintVoucher2(int id)
        {
            return AccountsPayableDB.GetListPrintVoucher2(id);
        }

        public static AccountsPayableCollection GetListPrintVoucher1(int id)
        {
            return AccountsPayableDB.GetListPrintVoucher1(id);
        }

        #endregion

        #region Basic Methods

        /// <summary>
        /// Every GetList overload funnels into the four-argument one; an empty sort expression and
        /// -1 for both paging arguments mean no sort and the whole list.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AccountsPayableCollection GetList()
        {
            AccountsPayableCriteria accountspayableCriteria = new AccountsPayableCriteria();

            return GetList(accountspayableCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableCollection GetList(string sortExpression)
        {
            AccountsPayableCriteria accountspayableCriteria = new AccountsPayableCriteria();

            return GetList(accountspayableCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountsPayableCriteria accountspayableCriteria = new AccountsPayableCriteria();

            return GetList(accountspayableCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableCollection GetList(AccountsPayableCriteria accountspayableCriteria)
        {
            return GetList(accountspayableCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayableCollection GetList(AccountsPayableCriteria accountspayableCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The data layer applies only the criteria; sorting and paging happen below, in memory
            // on the full result, so a page is cut from the already sorted order.
            AccountsPayableCollection accountspayables = AccountsPayableDB.GetList(accountspayableCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                accountspayables.Sort(new AccountsPayableComparer(sortExpression));
            }

            // Paging needs both a non-negative start and a positive size, otherwise the full
            // collection is returned. Example: start 20 and size 10 skip 20 rows and return the
            // next 10, or fewer if the list ends first; a start past the end gives an empty
            // collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new AccountsPayableCollection(accountspayables.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return accountspayables;
            }
        }

        /// <summary>
        /// Orders entries by the column named in an expression such as "Remarks" or "Remarks desc".
        /// Only REMARKS and FIELD are recognized, both comparing mRemarks case-insensitively; any
        /// other name makes every pair compare equal.
        /// </summary>
        private class AccountsPayableComparer : IComparer<AccountsPayable>
        {
            private string _sortColumn;
            private bool _reverse;

            public AccountsPayableComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // GetList builds a comparer only for a non-empty expression; if an empty one
                    // arrives anyway, this default column matches no case below, so all entries
                    // compare equal.
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "remarks DESC" also sorts descending; the
                // leading space is part of the suffix, so a bare "desc" does not, and the
                // five-character cut below turns "Remarks desc" into "Remarks".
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

            public int Compare(AccountsPayable x, AccountsPayable y)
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

                // Negating flips the order: a negative result for "a" against "b" becomes positive
                // when descending, and zero stays zero.
                return CompareResult * ReverseModifier;
            }
        }

        /// <summary>
        /// Counts rows for the same criteria straight from the data layer, for paging controls;
        /// sorting and page bounds do not affect it.
        /// </summary>
        public static int SelectCountForGetList(AccountsPayableCriteria accountspayableCriteria)
        {
            return AccountsPayableDB.SelectCountForGetList(accountspayableCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AccountsPayable GetItem(int id)
        {

            return AccountsPayableDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AccountsPayable myAccountsPayable)
        {
            // Validation runs before any audit or database work, so an invalid entity throws and
            // nothing is written.
            if (!myAccountsPayable.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountspayable. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the body with no ambient transaction, so the data-layer calls inside
            // do not join any transaction the caller has open.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A nonzero mId means an existing record. Its update audit must run before the
                // save because it reloads the stored row to compare with the incoming values.
                if (myAccountsPayable.mId != 0) AuditUpdate(myAccountsPayable);
                // The returned id is used below to link every child row, including children of a
                // header that had no id until now.
                int intAccountsPayableId = AccountsPayableDB.Save(myAccountsPayable);

                #region "Master-Detail Tables Save Codes"

                // save all child entities 
                if (myAccountsPayable.mAccountsPayableProductDetailsCollection != null)
                {
                    foreach (AccountsPayableProductDetails obj in myAccountsPayable.mAccountsPayableProductDetailsCollection)
                    {
                        obj.mAccountsPayableId = intAccountsPayableId;
                        // Each child manager writes its own audit rows, so children take the
                        // header's user name.
                        obj.mUserFullName = myAccountsPayable.mUserFullName;
                        AccountsPayableProductDetailsManager.Save(obj);
                    }
                }

                // delete all deleted child entities  
                if (myAccountsPayable.mAccountsPayableProductDetailsCollectionDeleted != null)
                {
                    // Removed product lines are held in this separate collection and deleted one
                    // by one, each with its own delete audit.
                    foreach (AccountsPayableProductDetails obj in myAccountsPayable.mAccountsPayableProductDetailsCollectionDeleted)
                    {
                        obj.mUserFullName = myAccountsPayable.mUserFullName;
                        AccountsPayableProductDetailsManager.Delete(obj);
                    }
                }

                // save all child entities 
                if (myAccountsPayable.mAccountsPayableReceivingCollection != null)
                {
                    // Receiving and reversing-entry children are only saved in this method; none
                    // of them are deleted here.
                    foreach (AccountsPayableReceiving obj in myAccountsPayable.mAccountsPayableReceivingCollection)
                    {
                        obj.mAccountsPayableId = intAccountsPayableId;
                        obj.mUserFullName = myAccountsPayable.mUserFullName;
                        AccountsPayableReceivingManager.Save(obj);
                    }
                }

                // save all child entities 
                if (myAccountsPayable.mAccountsPayableReversingEntriesCollection != null)
                {
                    foreach (AccountsPayableReversingEntries obj in myAccountsPayable.mAccountsPayableReversingEntriesCollection)
                    {
                        obj.mAccountsPayableId = intAccountsPayableId;
                        obj.mUserFullName = myAccountsPayable.mUserFullName;
                        AccountsPayableReversingEntriesManager.Save(obj);
                    }
                }

                if (myAccountsPayable.mAccountsPayableDetailsCollection != null)
                {
                    foreach (AccountsPayableDetails obj in myAccountsPayable.mAccountsPayableDetailsCollection)
                    {
                        // New account lines with a zero amount are not inserted. An existing
                        // row is saved whatever its amount, so one changed to 0 stores 0.
                        if (obj.mAmount == 0 && obj.mId == 0) continue;

                        obj.mAccountsPayableId = intAccountsPayableId;
                        obj.mUserFullName = myAccountsPayable.mUserFullName;

                        AccountsPayableDetailsManager.Save(obj);
                    }
                }


                // Account-line deletions are not filtered by amount; the zero-amount skip above
                // applies only to saves.
                if (myAccountsPayable.mAccountsPayableDetailsCollectionDeleted != null)
                {
                    foreach (AccountsPayableDetails obj in myAccountsPayable.mAccountsPayableDetailsCollectionDeleted)
                    {
                        obj.mUserFullName = myAccountsPayable.mUserFullName;

                        AccountsPayableDetailsManager.Delete(obj);
                    }
                }

                #endregion

                #region "Audit"
                // The insert audit needs the new id, so it comes after the writes. It still sees
                // mId as 0 because the entity is updated only on the next step; swapping the two
                // steps would stop insert audits.
                if (myAccountsPayable.mId == 0) AuditInsert(myAccountsPayable, intAccountsPayableId);
                #endregion

                #region  "Update the Passed Entity"
                // With the id written back, saving the same object again takes the update path.
                myAccountsPayable.mId = intAccountsPayableId;
                #endregion

                transaction.Complete();

                return intAccountsPayableId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsPayable myAccountsPayable)
        {
            // The delete audit is written only when the data layer reports success; the return is
            // the removed id, or 0 when nothing was deleted.
            if (AccountsPayableDB.Delete(myAccountsPayable.mId))
            {
                AuditDelete(myAccountsPayable);

                return myAccountsPayable.mId;
            }
            else
            {
                return 0;
            }
        }

        #region "AUDITS"

        private static void AuditInsert(AccountsPayable myAccountsPayable, int id)
        {

            AuditManager.AuditInsert(false, myAccountsPayable.mUserFullName, (int)Tables.qaQt_AccountsPayable, id, "Insert");

        }

        private static void AuditDelete(AccountsPayable myAccountsPayable)
        {
            AuditManager.AuditDelete(false, myAccountsPayable.mUserFullName, (int)Tables.qaQt_AccountsPayable, myAccountsPayable.mId, "Delete");

        }

        /// <summary>
        /// Reloads the stored record and asks AccountsPayableAudit for its differences from the
        /// incoming entity, saving each returned audit item; a null result saves nothing.
        /// </summary>
        private static void AuditUpdate(AccountsPayable myAccountsPayable)
        {
            //Step 1: Get original record
            AccountsPayable myAccountsPayableRerference = GetItem(myAccountsPayable.mId);

            //Step 2: Audit -Edited records
            AuditCollection AuditItems = AccountsPayableAudit.Audit(myAccountsPayable, myAccountsPayableRerference);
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
