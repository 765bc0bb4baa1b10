/*
 * Static business-layer service for issuances that saves a header together with its detail lines,
 * and adds audit rows, user messages and notification log entries around the database calls.
 * GetList overloads share one path that loads every matching issuance, sorts it in memory on
 * request and slices a page. Save validates, audits an update before writing, writes the header,
 * then saves or deletes each detail line through IssuanceDetailManager with the new header key.
 * After the detail lines, it logs a cancellation notification when a canceller is set. A new
 * issuance is then audited, reloaded by key and announced using the number stored in the database.
 * Delete removes the header row alone and audits it on success.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Transactions;
using System.ComponentModel;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.Validation;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Marks the class and its attributed methods for data-source binding; the flagged Select,
    /// Update and Delete methods are the defaults for those operations.
    /// </summary>
    [DataObject]
    public static class IssuanceManager
    {
        #region Shared methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static IssuanceCollection GetList()
        {
            // Default criteria with paging off (-1, -1), returning every issuance the data layer
            // matches.
            IssuanceCriteria collection = new IssuanceCriteria();
            return GetList(collection, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceCollection GetList(string sortExpression)
        {
            IssuanceCriteria collection = new IssuanceCriteria();
            return GetList(collection, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceCollection GetList(int startRowIndex, int maximumRows)
        {
            IssuanceCriteria collection = new IssuanceCriteria();
            return GetList(collection, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceCollection GetList(IssuanceCriteria issuanceCriteria)
        {
            return GetList(issuanceCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static IssuanceCollection GetList(IssuanceCriteria issuanceCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Loads every issuance matching the criteria before any sorting or paging takes place.
            IssuanceCollection collection = IssuanceDB.GetList(issuanceCriteria);

            // Sort the list
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting is skipped for an empty expression, leaving the database order.
                collection.Sort(new IssuanceComparer(sortExpression));
            }

            // Retrieve only the needed rows
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Zero-based page, e.g. start 10 and size 10 return items 10 to 19; out-of-range
                // starts give an empty collection, and a negative start or non-positive size
                // returns everything.
                return new IssuanceCollection(collection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return collection;
        }

        public static int SelectCountForGetList(IssuanceCriteria issuanceCriteria)
        {
            // Total matching rows counted by the database for the same criteria, unaffected by
            // paging.
            return IssuanceDB.SelectCountForGetList(issuanceCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Issuance GetItem(int id)
        {
            return IssuanceDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Issuance myIssuance)
        {
            // Validation of the header is a precondition; failure throws before any message, audit
            // or write.
            if (!myIssuance.Validate())
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid issuance. " +
                    "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress removes any ambient transaction for the header, detail, audit and
            // notification calls below.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // if primary id is 0, then it's a insert transaction
                if (myIssuance.mId != 0)
                {
                    // Runs only on update, using the number carried by the incoming object, and
                    // before the audit and the write.
                    MessageUtil.TransactChanged(myIssuance.mNumber);
                    AuditUpdate(myIssuance);
                }

                // The update audit above must precede this write so it can still read the old
                // stored values.
                int id = IssuanceDB.Save(myIssuance);

                // Detail lines are saved after the header so a new issuance's key exists; each
                // line gets that key and the header's user, and IssuanceDetailManager.Save
                // validates it and throws on an invalid line, with the header already written by
                // then.
                if (myIssuance.mIssuanceDetailCollection != null)
                {
                    foreach (IssuanceDetail myIssuanceDetail in myIssuance.mIssuanceDetailCollection)
                    {
                        myIssuanceDetail.mIssuanceId = id;
                        myIssuanceDetail.mUserId = myIssuance.mUserId;
                        IssuanceDetailManager.Save(myIssuanceDetail);
                    }
                }

                // Removed lines are deleted by their own key, with the header's user copied on so
                // their delete audits name the same user.
                if (myIssuance.mDeletedIssuanceDetailCollection != null)
                {
                    foreach (IssuanceDetail myIssuanceDetail in myIssuance.mDeletedIssuanceDetailCollection)
                    {
                        myIssuanceDetail.mUserId = myIssuance.mUserId;
                        IssuanceDetailManager.Delete(myIssuanceDetail);
                    }
                }

                if (myIssuance.mDeletedIssuanceDetailCollection != null)
                {
                    foreach (IssuanceDetail myIssuanceDetail in myIssuance.mDeletedIssuanceDetailCollection)
                    {
                        myIssuanceDetail.mUserId = myIssuance.mUserId;
                        IssuanceDetailManager.Delete(myIssuanceDetail);
                    }
                }

                // Runs on every save where mCancelledBy is non-empty, not only the save that sets
                // it; the message is the issuance number, a space, then
                // NotificationLogsMessages.transaction_cancelled.
                if (!string.IsNullOrEmpty(myIssuance.mCancelledBy))
                {
                    NotificationLogsDB.SaveNotif(myIssuance.mUserId, id, string.Format("{0} {1}", myIssuance.mNumber, NotificationLogsMessages.transaction_cancelled), Modules.Issuance.ToString(), NotificationLogsMessages.transaction);
                }

                // mId is still 0 only for a new issuance, since it is overwritten just below, so
                // this block must stay ahead of that assignment.
                if (myIssuance.mId == 0)
                {
                    AuditInsert(myIssuance, id);
                    // Reloads the saved row so the message and posting notification use mNumber as
                    // stored in the database rather than the in-memory object's value.
                    Issuance _issuance = IssuanceManager.GetItem(id);
                    MessageUtil.TransactSaved(_issuance.mNumber);

                    NotificationLogsDB.SaveNotif(myIssuance.mUserId, id, string.Format("{0} {1}", _issuance.mNumber, NotificationLogsMessages.transaction_posted), Modules.Issuance.ToString(), NotificationLogsMessages.transaction);
                }

                // update the value of the primary id object field, in case it's persisted earlier by the caller
                myIssuance.mId = id;
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Issuance myIssuance)
        {
            // Deletes the header row by key; detail lines are not touched here.
            if (IssuanceDB.Delete(myIssuance.mId))
            {
                AuditDelete(myIssuance);
                // Returns the header key on success and 0 on failure.
                return myIssuance.mId;  // delete successful
            }
            else
                return 0;   // delete failed

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Insert audit uses the key from IssuanceDB.Save, since the object's mId is still 0 when
        /// this runs.
        /// </summary>
        private static void AuditInsert(Issuance myIssuance, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myIssuance.mUserId;
            audit.mTableId = (short)Tables.Issuance;
            audit.mRowId = id;
            audit.mActionId = (byte)Actions.Insert; // insert action
            AuditDB.Save(audit);
        }
        /// <summary>
        /// Delete audit keyed by mId, written only after IssuanceDB.Delete returned true.
        /// </summary>
        private static void AuditDelete(Issuance myIssuance)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myIssuance.mUserId;
            audit.mTableId = (short)Tables.Issuance;
            audit.mRowId = myIssuance.mId;
            audit.mActionId = (byte)Actions.Delete;
            AuditDB.Save(audit);
        }
        /// <summary>
        /// Compares the stored issuance, reloaded by key, with the incoming one through
        /// IssuanceAudit.Audit and saves each resulting entry via AuditManager.AuditSave; a null
        /// result saves nothing.
        /// </summary>
        private static void AuditUpdate(Issuance myIssuance)
        {
            Issuance oldIssuance = GetItem(myIssuance.mId);
            AuditCollection collection = IssuanceAudit.Audit(myIssuance, oldIssuance);

            if (collection != null)
            {
                foreach (BusinessEntities.Audit audit in collection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

        #region Sorting

        // Sort Issuance by the specified field
        private class IssuanceComparer : IComparer<Issuance>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Parses the sort expression once: a trailing " desc" in any case sets reverse order
            /// and is cut from the column name.
            /// </summary>
            public IssuanceComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // parse the sort string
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

            public int Compare(Issuance x, Issuance y)
            {
                int result = 0;

                // Only "FIELD", in any case, orders by mRemarks; any other column compares as
                // equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                // reverse the sort order if necessary
                int reverseInt = 1;
                if (_reverse)
                {
                    reverseInt = -1;
                }

                // Reverse order negates the comparison, e.g. 1 becomes -1.
                return result * reverseInt;
            }
        }

        #endregion
    }
}
