/*
 * Business-layer operations over accounts-payable detail records, delegating storage to
 * AccountsPayableDetailsDB and logging each successful change through AuditManager. AutoEntry,
 * Save and Delete each log an audit entry only after the data layer succeeds, and report failure
 * as 0. The GetList overloads all reach one method that loads the filtered set, sorts it with the
 * private comparer when a sort expression is given, and slices out a page in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Bll
{
    [System.ComponentModel.DataObject]
    public static class AccountsPayableDetailsManager
    {

        /// <summary>
        /// Asks the data layer to generate entries for id; myAccountsPayable is used only for the
        /// user name written to the insert audit. Returns id on success, or 0 with no audit when
        /// the data layer returns false.
        /// </summary>
        public static int AutoEntry(int id, AccountsPayable myAccountsPayable)
        {

            if (AccountsPayableDetailsDB.AutoEntry(id))
            {
                AuditManager.AuditInsert(false, myAccountsPayable.mUserFullName, (int)Audit.TableName.AccountsPayableDetails, id, "Auto Inser AP");
                return id;
            }

            return 0;
        }

        /// <summary>
        /// A blank criteria object, an empty sort and -1 row bounds mean no filter from this
        /// method, no sorting and no paging in the four-argument overload.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static AccountsPayableDetailsCollection GetList()
        {
            AccountsPayableDetailsCriteria accountspayabledetailsCriteria = new AccountsPayableDetailsCriteria();
            return GetList(accountspayabledetailsCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableDetailsCollection GetList(string sortExpression)
        {
            AccountsPayableDetailsCriteria accountspayabledetailsCriteria = new AccountsPayableDetailsCriteria();
            return GetList(accountspayabledetailsCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableDetailsCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountsPayableDetailsCriteria accountspayabledetailsCriteria = new AccountsPayableDetailsCriteria();
            return GetList(accountspayabledetailsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableDetailsCollection GetList(AccountsPayableDetailsCriteria accountspayabledetailsCriteria)
        {
            return GetList(accountspayabledetailsCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableDetailsCollection GetList(AccountsPayableDetailsCriteria accountspayabledetailsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The complete matching set is read before any sort or page is applied, so the page
            // size does not limit what the data layer returns.
            AccountsPayableDetailsCollection myAccountsPayableDetailsCollection = AccountsPayableDetailsDB.GetList(accountspayabledetailsCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
                myAccountsPayableDetailsCollection.Sort(new AccountsPayableDetailsComparer(sortExpression));

            if (startRowIndex >= 0 && maximumRows > 0)
                return new AccountsPayableDetailsCollection(myAccountsPayableDetailsCollection
                                                     .Skip(startRowIndex)
                                                     .Take(maximumRows)
                                                     .ToList());
            return myAccountsPayableDetailsCollection;
        }

        /// <summary>
        /// Counts in the data layer for the same criteria, giving the total before paging that a
        /// pager needs alongside one GetList page.
        /// </summary>
        public static int SelectCountForGetList(AccountsPayableDetailsCriteria accountspayabledetailsCriteria)
        {
            return AccountsPayableDetailsDB.SelectCountForGetList(accountspayabledetailsCriteria);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableDetails GetItem(int id)
        {
            return AccountsPayableDetailsDB.GetItem(id);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
        public static int Save(AccountsPayableDetails myAccountsPayableDetails)
        {
            // Callers must run Validate() first; an invalid entity throws here before any audit or
            // write happens.
            if (!myAccountsPayableDetails.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountspayabledetails. Please make sure Validate() returns true before you call Save.");
            }

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                if (myAccountsPayableDetails.mId != 0)
                    AuditUpdate(myAccountsPayableDetails); // Audit Trail//

                int id = AccountsPayableDetailsDB.Save(myAccountsPayableDetails);
                if (myAccountsPayableDetails.mId == 0)
                    AuditInsert(myAccountsPayableDetails, id); // Audit Trail//

                // Storing the returned id makes a later Save of the same object take the update
                // path.
                myAccountsPayableDetails.mId = id;
                scope.Complete();
                return id;
            }

        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsPayableDetails myAccountsPayableDetails)
        {
            // The delete audit follows only a reported removal; the caller gets the deleted id, or
            // 0 if nothing was deleted.
            if (AccountsPayableDetailsDB.Delete(myAccountsPayableDetails.mId))
            {
                AuditDelete(myAccountsPayableDetails); // Audit Trail//
                return myAccountsPayableDetails.mId;
            }

            return 0;
        }
        // *** AUDIT TRAIL *** //
        private static void AuditInsert(AccountsPayableDetails myAccountsPayableDetails, int id)
        {
            AuditManager.AuditInsert(false, myAccountsPayableDetails.mUserFullName, (int)Audit.TableName.AccountsPayableDetails, id, "Insert");
        }

        private static void AuditDelete(AccountsPayableDetails myAccountsPayableDetails)
        {
            AuditManager.AuditDelete(false, myAccountsPayableDetails.mUserFullName, (int)Audit.TableName.AccountsPayableDetails, myAccountsPayableDetails.mId, "Delete");
        }

        private static void AuditUpdate(AccountsPayableDetails myAccountsPayableDetails)
        {
            // Reads the row as currently stored, before the save overwrites it, so the audit
            // helper can list the differing values; each entry it returns is saved separately, and
            // a null result logs nothing.
            AccountsPayableDetails accountspayabledetails = GetItem(myAccountsPayableDetails.mId);
            AuditCollection myAuditCollection = Vellaza.Pelnonix.Audit.AccountsPayableDetailsAudit.Audit(myAccountsPayableDetails, accountspayabledetails);

            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

        /// <summary>
        /// Orders entities from a sort expression such as "Remarks" or "remarks desc", matching the
        /// column name case-insensitively.
        /// </summary>
        private class AccountsPayableDetailsComparer : System.Collections.Generic.IComparer<AccountsPayableDetails>
        {
            private string _sortColumn;
            private bool _reverse = false;

            public AccountsPayableDetailsComparer(string sortExpression)
            {
                if (String.IsNullOrEmpty(sortExpression)) sortExpression = "field_name desc";
                // The suffix test ignores case, so " DESC" and " desc" both turn on reverse order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse) _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                else _sortColumn = sortExpression;
            }
            public int Compare(AccountsPayableDetails x, AccountsPayableDetails y)
            {
                int toReturn = 0;

                // REMARKS and FIELD both compare mRemarks ordinally, ignoring case; any other
                // column gives 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        toReturn = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase); break;
                    default: break;
                }
                int factor = 1;
                if (_reverse) factor = -1;
                return toReturn * factor;
            }
        }

    }
}
