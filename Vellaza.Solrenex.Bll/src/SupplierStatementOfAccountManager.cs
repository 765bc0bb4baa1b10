/*
 * Business-layer entry point for supplier statements of account, marked with DataObject attributes
 * so data-bound controls can call its select, update and delete methods. Every GetList overload
 * funnels into the four-argument one, which loads matching rows from SupplierStatementOfAccountDB
 * and then sorts and pages them in memory. Save validates, audits the stored values before an
 * update, writes the header, then saves or deletes detail lines and attached files keyed by the
 * returned id, logs notifications, and audits inserts after the write. Delete writes its audit row
 * only when the data layer reports that a row was removed.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.ComponentModel;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class SupplierStatementOfAccountManager
    {
        #region Select

        /// <summary>
        /// Default select for data-bound controls: empty criteria plus -1 paging returns every row
        /// in the order the data layer gives it.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SupplierStatementOfAccountCollection GetList()
        {
            SupplierStatementOfAccountCriteria statementofaccountsCriteria = new SupplierStatementOfAccountCriteria();

            return GetList(statementofaccountsCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets a sorted list of statementofaccounts
        /// </summary>
        /// <param name="sortExpression">The sort order to use</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierStatementOfAccountCollection GetList(string sortExpression)
        {
            SupplierStatementOfAccountCriteria statementofaccountsCriteria = new SupplierStatementOfAccountCriteria();

            return GetList(statementofaccountsCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Gets a paged list of statementofaccounts
        /// </summary>
        /// <param name="startRowIndex">For paging...the starting row index to start displaying</param>
        /// <param name="maximumRows">For paging...the max number of rows that can be displayed on a page</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierStatementOfAccountCollection GetList(int startRowIndex, int maximumRows)
        {
            SupplierStatementOfAccountCriteria statementofaccountsCriteria = new SupplierStatementOfAccountCriteria();

            return GetList(statementofaccountsCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Gets a filtered list of statementofaccounts
        /// </summary>
        /// <param name="statementofaccountsCriteria">Conatins filter criteria to apply when selecting data</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierStatementOfAccountCollection GetList(SupplierStatementOfAccountCriteria statementofaccountsCriteria)
        {
            return GetList(statementofaccountsCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets a filtered, sorted list of statementofaccounts
        /// </summary>
        /// <param name="statementofaccountsCriteria">The filter criteria to use when selecting the data</param>
        /// <param name="sortExpression">The sort order to use</param>
        /// <param name="startRowIndex">For paging...the starting row index to start displaying</param>
        /// <param name="maximumRows">For paging...the max number of rows that can be displayed on a page</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierStatementOfAccountCollection GetList(SupplierStatementOfAccountCriteria statementofaccountsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole filtered result is loaded here, so the sorting and paging below work on
            // the full list in memory rather than in the query.
            SupplierStatementOfAccountCollection statementofaccountsCollection = SupplierStatementOfAccountDB.GetList(statementofaccountsCriteria);

            // A null or empty sort expression skips sorting and leaves the data-layer order.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                statementofaccountsCollection.Sort(new SupplierStatementOfAccountComparer(sortExpression));
            }

            // Paging applies only when both values are usable. For example, start 20 with 10 rows
            // returns items 20 to 29 of the list, fewer if it is shorter, and none if it has 20 or
            // fewer. A negative start or a row count of zero or less returns the loaded collection
            // itself.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SupplierStatementOfAccountCollection(statementofaccountsCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return statementofaccountsCollection;
            }
        }

        /// <summary>
        /// Counts with the same criteria as GetList but ignores sort and paging, so a pager can
        /// pair this total with a paged GetList call.
        /// </summary>
        public static int SelectCountForGetList(SupplierStatementOfAccountCriteria statementofaccountsCriteria)
        {
            return SupplierStatementOfAccountDB.SelectCountForGetList(statementofaccountsCriteria);
        }

        /// <summary>
        /// Also used inside this class to read the stored row before an update is audited and to
        /// reread the record after an insert.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierStatementOfAccount GetItem(int id)
        {
            return SupplierStatementOfAccountDB.GetItem(id);
        }

        #endregion

        /// <summary>
        /// Saves an instance of SupplierStatementOfAccount to the database.
        /// Calls Validate, then creates a New or Updates an existing record.
        /// </summary>
        /// <param name="mySupplierStatementOfAccount"></param>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SupplierStatementOfAccount mySupplierStatementOfAccount)
        {
            // An invalid object is rejected before any write or audit happens.
            if (!mySupplierStatementOfAccount.Validate())
            {
                throw new Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid statementofaccounts. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress makes the calls inside run outside any ambient transaction, so each
            // database write below stands on its own.
            using (TransactionScope txSave = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero id marks an existing record. The change and update audit must run
                // before the header is written, because AuditUpdate compares against the row still
                // in the database.
                if (mySupplierStatementOfAccount.mId != 0)
                {   // For AUDIT purposes, the Old data must be retrieved before data gets updated
                    MessageUtil.TransactChanged(mySupplierStatementOfAccount.mNumber);
                    AuditUpdate(mySupplierStatementOfAccount);
                }
                // For a new record this returns the newly assigned id; the detail lines,
                // attachments and notifications below all depend on it.
                int id = SupplierStatementOfAccountDB.Save(mySupplierStatementOfAccount);

                // Save SupplierStatementOfAccount details
                if (mySupplierStatementOfAccount.mSupplierStatementOfAccountDetailCollection != null)
                {
                    foreach (SupplierStatementOfAccountDetail item in mySupplierStatementOfAccount.mSupplierStatementOfAccountDetailCollection)
                    {
                        // Each detail line is tied to the header's id and takes the header's user,
                        // which matters for a new header whose id did not exist until the save
                        // above.
                        item.mSoaId = id;
                        item.mUserId = mySupplierStatementOfAccount.mUserId;
                        SupplierStatementOfAccountDetailManager.Save(item);
                    }
                }

                // Delete SupplierStatementOfAccount detail
                if (mySupplierStatementOfAccount.mDeletedSupplierStatementOfAccountDetailCollection != null)
                {
                    foreach (SupplierStatementOfAccountDetail item in mySupplierStatementOfAccount.mDeletedSupplierStatementOfAccountDetailCollection)
                    {
                        // Removed detail lines carry the header's user so their own delete
                        // handling records the same user.
                        item.mUserId = mySupplierStatementOfAccount.mUserId;
                        SupplierStatementOfAccountDetailManager.Delete(item);
                    }
                }

                // Save SupplierStatementOfAccount attachment
                if (mySupplierStatementOfAccount.mAttachedFilesCollection != null)
                {
                    foreach (var item in mySupplierStatementOfAccount.mAttachedFilesCollection)
                    {
                        // Attachments are linked to the header through mRowId, set to the saved id
                        // before each one is saved.
                        item.mRowId = id;
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Save(item);
                    }
                }

                // Delete SupplierStatementOfAccount attachment 
                if (mySupplierStatementOfAccount.mDeletedAttachedFilesCollection != null)
                {
                    foreach (var item in mySupplierStatementOfAccount.mDeletedAttachedFilesCollection)
                    {
                        Vellaza.Pelnonix.Bll.AttachedFilesManager.Delete(item);
                    }
                }

                // This is handled that only notifs for cancelled list.
                if (!String.IsNullOrEmpty(mySupplierStatementOfAccount.mCancelledBy))
                {
                    // A cancellation notification is logged whenever mCancelledBy is non-empty, on
                    // inserts and updates alike, using the number held on the passed object.
                    Solrenex.Dal.NotificationLogsDB.SaveNotif(mySupplierStatementOfAccount.mUserId, id, String.Format("{0} {1}", mySupplierStatementOfAccount.mNumber, Audit.NotificationLogsMessages.transaction_cancelled), BusinessEntities.Modules.SupplierStatementOfAccount.ToString(), Audit.NotificationLogsMessages.transaction);
                }

                // The insert test still works here because mId is overwritten only further down;
                // moving that assignment above this check would skip the insert audit and posting
                // notification.
                if (mySupplierStatementOfAccount.mId == 0)
                {   // For AUDIT purposes, the New data must be retrieved after data gets saved
                    AuditInsert(mySupplierStatementOfAccount, id);
                    // The record is reread so the message and notification use the number as
                    // stored, not the value on the object passed in.
                    var item = GetItem(id);
                    MessageUtil.TransactSaved(item.mNumber);
                    Solrenex.Dal.NotificationLogsDB.SaveNotif(mySupplierStatementOfAccount.mUserId, id, String.Format("{0} {1}", item.mNumber, Audit.NotificationLogsMessages.transaction_posted), BusinessEntities.Modules.SupplierStatementOfAccount.ToString(), Audit.NotificationLogsMessages.transaction);
                }

                // Writing the id back means a later Save of the same object takes the update path.
                mySupplierStatementOfAccount.mId = id;
                txSave.Complete();
                return id;
            }
        }

        /// <summary>
        /// Delete an instance of SupplierStatementOfAccount from the database
        /// </summary>
        /// <param name="mySupplierStatementOfAccount"></param>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SupplierStatementOfAccount mySupplierStatementOfAccount)
        {
            // Returns the id when the data layer reports a deletion and 0 otherwise; detail lines
            // and attachments are not touched here.
            if (SupplierStatementOfAccountDB.Delete(mySupplierStatementOfAccount.mId))
            {
                AuditDelete(mySupplierStatementOfAccount);
                return mySupplierStatementOfAccount.mId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses a sort expression of the form column plus an optional trailing " desc". For
        /// example, "mNumber desc" sets _reverse and leaves "mNumber" as the column, while
        /// "mNumber" alone sorts ascending.
        /// </summary>
        private class SupplierStatementOfAccountComparer : IComparer<SupplierStatementOfAccount>
        {
            private string _sortColumn;
            private bool _reverse;

            public SupplierStatementOfAccountComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The ordinal ignore-case match accepts " desc", " DESC" or any mix of cases, and
                // the space in the suffix stops a column merely ending in "desc" from counting as
                // reversed.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Five characters is the length of " desc", so only the column name remains.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            /// <summary>
            /// Lowercases the column name before choosing which field to compare, and leaves retval
            /// at 0 when no case matches.
            /// </summary>
            public int Compare(SupplierStatementOfAccount x, SupplierStatementOfAccount y)
            {
                int retval = 0;

                switch (_sortColumn.ToLowerInvariant())
                {
                    default:
                        break;
                }

                // Negating the result turns an ascending comparison into a descending one without
                // a second set of cases.
                int sortModifier = 1;
                if (_reverse)
                {
                    sortModifier = -1;
                }

                return retval * sortModifier;
            }
        }

        #region Audit

        /// <summary>
        /// Writes an Insert audit row for the new id straight through AuditDB, recording the user
        /// on the saved object.
        /// </summary>
        private static void AuditInsert(SupplierStatementOfAccount mySupplierStatementOfAccount, int id)
        {
            Solrenex.BusinessEntities.Audit myAudit = new Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = mySupplierStatementOfAccount.mUserId;
            myAudit.mTableId = 87;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            Solrenex.Dal.AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Records the deleted row's id and user with a Delete action; it is called only after a
        /// successful delete.
        /// </summary>
        private static void AuditDelete(SupplierStatementOfAccount mySupplierStatementOfAccount)
        {
            Solrenex.BusinessEntities.Audit myAudit = new Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = mySupplierStatementOfAccount.mUserId;
            myAudit.mTableId = 87;
            myAudit.mRowId = mySupplierStatementOfAccount.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            Solrenex.Dal.AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Loads the stored version before the write and asks SupplierStatementOfAccountAudit for
        /// the differences. A null result means nothing is saved; otherwise each change entry is
        /// stored through AuditManager.
        /// </summary>
        private static void AuditUpdate(SupplierStatementOfAccount mySupplierStatementOfAccount)
        {
            SupplierStatementOfAccount myOldData = GetItem(mySupplierStatementOfAccount.mId);
            AuditCollection myChanges = Solrenex.Audit.SupplierStatementOfAccountAudit.Audit(mySupplierStatementOfAccount, myOldData);
            if (myChanges != null)
            {
                foreach (Solrenex.BusinessEntities.Audit item in myChanges)
                {
                    AuditManager.Save(item);
                }
            }
        }

        #endregion
    }
}
