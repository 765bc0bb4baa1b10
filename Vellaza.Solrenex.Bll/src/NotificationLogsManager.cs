/*
 * Serves notification log records to data-bound callers. Each GetList shortcut fills in defaults
 * and hands off to the full overload, which loads the matching rows from NotificationLogsDB and
 * then sorts and pages them in memory. Save and Delete write through NotificationLogsDB and record
 * audit rows, using the entity's mId to tell a new record (0) from an existing one. Insert and
 * delete audits are built here and stored with AuditDB, while update audits come from
 * NotificationLogsAudit's comparison with the stored row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// The DataObject and DataObjectMethod attributes let design-time data source tools find these
    /// methods; a true flag marks the default select, update or delete method.
    /// </summary>
    [DataObject]
    public static class NotificationLogsManager
    {
        #region Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static NotificationLogsCollection GetList()
        {
            NotificationLogsCriteria criteria = new NotificationLogsCriteria();
            // An empty sort expression and -1 for both paging values mean the full overload
            // neither sorts nor pages, so every matching row comes back.
            return GetList(criteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NotificationLogsCollection GetList(string sortExpression)
        {
            NotificationLogsCriteria criteria = new NotificationLogsCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NotificationLogsCollection GetList(int startRowIndex, int maximumRows)
        {
            NotificationLogsCriteria criteria = new NotificationLogsCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NotificationLogsCollection GetList(NotificationLogsCriteria notificationlogsCriteria)
        {
            return GetList(notificationlogsCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NotificationLogsCollection GetList(NotificationLogsCriteria notificationlogsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every row matching the criteria is read first, so sorting and paging both work on
            // the full result in memory rather than in the query.
            NotificationLogsCollection items = NotificationLogsDB.GetList(notificationlogsCriteria);
            // sort the retrieved items
            if (!string.IsNullOrEmpty(sortExpression))
            {
                items.Sort(new NotificationLogsManager.NotificationLogsComparer(sortExpression));
            }
            // select items within the range
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Skip and Take give a zero-based window: startRowIndex 20 with maximumRows 10
                // returns rows 20 to 29, and a start past the end gives an empty collection. A
                // negative start or a maximumRows of 0 skips paging and returns everything.
                return new NotificationLogsCollection(items.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return items;
        }
        public static int SelectCountForGetList(NotificationLogsCriteria notificationlogsCriteria)
        {
            return NotificationLogsDB.SelectCountForGetList(notificationlogsCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static NotificationLogs GetItem(int id)
        {
            return NotificationLogsDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(NotificationLogs myNotificationLogs)
        {
            // Validation runs before any database or audit work, so an invalid entity leaves no
            // rows and no audit trail.
            if (!myNotificationLogs.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid notificationlogs. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress runs the body outside any ambient transaction the caller has open, so the
            // save and its audit writes are not enlisted in it.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The stored values must be read and compared before the save overwrites them, so
                // the update audit comes first.
                if (myNotificationLogs.mId != 0)
                    AuditUpdate(myNotificationLogs);

                int holdId = NotificationLogsDB.Save(myNotificationLogs);
              
                // mId is still 0 here only for a new record. It must be tested before the
                // assignment below, or the insert audit would never be written.
                if (myNotificationLogs.mId == 0)
                    AuditInsert(myNotificationLogs, holdId);
                myNotificationLogs.mId = holdId;


                ts.Complete();
                return holdId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(NotificationLogs myNotificationLogs)
        {
            // An audit row is written only when NotificationLogsDB reports that the delete
            // succeeded; the deleted id is returned, or 0 when nothing was removed.
            if (NotificationLogsDB.Delete(myNotificationLogs.mId))
            {
                AuditDelete(myNotificationLogs);
                return myNotificationLogs.mId;
            }
            else
                return 0;
        }
        /// <summary>
        /// Records a Create action for the new row id, using the entity's mUserId and the
        /// NotificationLogs table code; the enum values are narrowed to the short and byte that the
        /// Audit fields hold.
        /// </summary>
        private static void AuditInsert(NotificationLogs myNotificationLogs, int id)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myNotificationLogs.mUserId;
            audit.mTableId = (short)Utilities.AuditAction.NotificationLogs;
            audit.mRowId = id;
            audit.mActionId = (byte)Utilities.UserActivityType.Create;
            AuditDB.Save(audit);
        }

        private static void AuditDelete(NotificationLogs myNotificationLogs)
        {
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            audit.mUserId = myNotificationLogs.mUserId;
            audit.mTableId = (short)Utilities.AuditAction.NotificationLogs;
            audit.mRowId = myNotificationLogs.mId;
            audit.mActionId = (byte)Utilities.UserActivityType.Delete;
            AuditDB.Save(audit);
        }

        /// <summary>
        /// Reloads the stored row by id and lets NotificationLogsAudit compare it with the incoming
        /// values. A null result saves nothing; otherwise each returned entry is stored through
        /// AuditManager.Save.
        /// </summary>
        private static void AuditUpdate(NotificationLogs myNotificationLogs)
        {
            NotificationLogs oldNotificationLogs = NotificationLogsManager.GetItem(myNotificationLogs.mId);
            AuditCollection aul = NotificationLogsAudit.Audit(myNotificationLogs, oldNotificationLogs);
            if (aul != null)
            {
                foreach (BusinessEntities.Audit newAudit in aul)
                {
                    AuditManager.Save(newAudit);
                }
            }
        }
        #endregion

        //Sorting
        private class NotificationLogsComparer : IComparer<NotificationLogs>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// Splits a trailing " desc" in any case off the expression: "Created desc" gives
            /// _reverse true and _sortColumn "Created", while "Created asc" keeps the whole text
            /// and leaves _reverse false.
            /// </summary>
            public NotificationLogsComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(NotificationLogs x, NotificationLogs y)
            {
                int result = 0;
                string sortColumn = _sortColumn.ToLowerInvariant();
                return result * (_reverse ? -1 : 1); ;
            }
        }
    }
}
