/*
 * Business-layer operations over cancelled accounts-payable records: each method passes its
 * storage work to AccountsPayableCancelledDB and records the outcome through AuditManager. Every
 * list overload funnels into the four-argument GetList, which fetches the whole filtered set and
 * then sorts and pages it in memory with the private comparer. Save validates the entity, audits
 * an update by comparing it with the stored row before writing, and audits an insert after writing
 * once the new id is known. SaveByIdEncodedBy and Delete audit only when the data layer reports
 * success, and return 0 otherwise.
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
    public static class AccountsPayableCancelledManager
    {
        /// <summary>
        /// Passes id and encoded_by to the data layer. When it reports success, an insert audit is
        /// logged under encoded_by with a message carrying the id, and the id is returned;
        /// otherwise no audit is written and 0 is returned.
        /// </summary>
        public static int SaveByIdEncodedBy(int id, string encoded_by)
        {
            if (AccountsPayableCancelledDB.SaveByIdEncodedBy(id, encoded_by))
            {
                AuditManager.AuditInsert(false, encoded_by, (int)Audit.TableName.AccountsPayableCancelled, id, "Cancelled and reverse transaction ref id:" + id);
                return id;
            }
            return 0;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static AccountsPayableCancelledCollection GetList()
        {
            AccountsPayableCancelledCriteria accountspayablecancelledCriteria = new AccountsPayableCancelledCriteria();
            return GetList(accountspayablecancelledCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableCancelledCollection GetList(string sortExpression)
        {
            AccountsPayableCancelledCriteria accountspayablecancelledCriteria = new AccountsPayableCancelledCriteria();
            return GetList(accountspayablecancelledCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableCancelledCollection GetList(int startRowIndex, int maximumRows)
        {
            AccountsPayableCancelledCriteria accountspayablecancelledCriteria = new AccountsPayableCancelledCriteria();
            return GetList(accountspayablecancelledCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableCancelledCollection GetList(AccountsPayableCancelledCriteria accountspayablecancelledCriteria)
        {
            return GetList(accountspayablecancelledCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// The data layer always returns the full result for the criteria, so sorting and paging
        /// below work on that whole set in memory, even when only one page is wanted.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableCancelledCollection GetList(AccountsPayableCancelledCriteria accountspayablecancelledCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            AccountsPayableCancelledCollection myAccountsPayableCancelledCollection = AccountsPayableCancelledDB.GetList(accountspayablecancelledCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
                myAccountsPayableCancelledCollection.Sort(new AccountsPayableCancelledComparer(sortExpression));

            // Paging applies only when startRowIndex is 0 or more and maximumRows is positive. For
            // example, 20 and 10 give the items at positions 20 to 29 in a new collection, while
            // -1 or 0 return the whole, possibly sorted, collection itself.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new AccountsPayableCancelledCollection(myAccountsPayableCancelledCollection
                                                     .Skip(startRowIndex)
                                                     .Take(maximumRows)
                                                     .ToList());
            return myAccountsPayableCancelledCollection;
        }

        public static int SelectCountForGetList(AccountsPayableCancelledCriteria accountspayablecancelledCriteria)
        {
            return AccountsPayableCancelledDB.SelectCountForGetList(accountspayablecancelledCriteria);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static AccountsPayableCancelled GetItem(int id)
        {
            return AccountsPayableCancelledDB.GetItem(id);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
        public static int Save(AccountsPayableCancelled myAccountsPayableCancelled)
        {
            if (!myAccountsPayableCancelled.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid accountspayablecancelled. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the audit reads, audit writes and save outside any ambient transaction
            // the caller holds, so they neither join it nor roll back with it.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An existing record (nonzero mId) is audited before the write because AuditUpdate
                // reads the stored row and compares it with the incoming values; after the save,
                // the stored row would already match them.
                if (myAccountsPayableCancelled.mId != 0)
                    AuditUpdate(myAccountsPayableCancelled); // Audit Trail//

                int id = AccountsPayableCancelledDB.Save(myAccountsPayableCancelled);
                // mId is still 0 here for a new record because it is overwritten only below, and
                // the insert audit needs the id that the save returned.
                if (myAccountsPayableCancelled.mId == 0)
                    AuditInsert(myAccountsPayableCancelled, id); // Audit Trail//

                myAccountsPayableCancelled.mId = id;
                scope.Complete();
                return id;
            }

        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(AccountsPayableCancelled myAccountsPayableCancelled)
        {
            if (AccountsPayableCancelledDB.Delete(myAccountsPayableCancelled.mId))
            {
                AuditDelete(myAccountsPayableCancelled); // Audit Trail//
                return myAccountsPayableCancelled.mId;
            }
            return 0;
        }
        // *** AUDIT TRAIL *** //
        private static void AuditInsert(AccountsPayableCancelled myAccountsPayableCancelled, int id)
        {
            AuditManager.AuditInsert(false, myAccountsPayableCancelled.mUserFullName, (int)Audit.TableName.AccountsPayableCancelled, id, "Insert");
        }

        private static void AuditDelete(AccountsPayableCancelled myAccountsPayableCancelled)
        {
            AuditManager.AuditDelete(false, myAccountsPayableCancelled.mUserFullName, (int)Audit.TableName.AccountsPayableCancelled, myAccountsPayableCancelled.mId, "Delete");
        }

        private static void AuditUpdate(AccountsPayableCancelled myAccountsPayableCancelled)
        {
            // Loads the stored version by id so the audit helper can compare it with the unsaved
            // values; a null collection means nothing is logged, and each returned entry is saved
            // on its own.
            AccountsPayableCancelled accountspayablecancelled = GetItem(myAccountsPayableCancelled.mId);
            AuditCollection myAuditCollection = Vellaza.Pelnonix.Audit.AccountsPayableCancelledAudit.Audit(myAccountsPayableCancelled, accountspayablecancelled);

            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }

        private class AccountsPayableCancelledComparer : System.Collections.Generic.IComparer<AccountsPayableCancelled>
        {
            private string _sortColumn;
            private bool _reverse = false;

            public AccountsPayableCancelledComparer(string sortExpression)
            {
                // An empty expression falls back to a column name that no case in Compare
                // recognises, so every pair would compare as equal.
                if (String.IsNullOrEmpty(sortExpression)) sortExpression = "field_name desc";
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                // Strips the five characters of " desc"; for example, "Remarks DESC" gives the
                // column "Remarks" with reverse order set.
                if (_reverse) _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                else _sortColumn = sortExpression;
            }
            public int Compare(AccountsPayableCancelled x, AccountsPayableCancelled y)
            {
                int toReturn = 0;

                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        toReturn = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase); break;
                    default: break;
                }
                // Descending order negates the result: comparing remarks "apple" with "Banana"
                // gives a negative value, the factor makes it positive, and "Banana" sorts first.
                int factor = 1;
                if (_reverse) factor = -1;
                return toReturn * factor;
            }
        }

    }
}
