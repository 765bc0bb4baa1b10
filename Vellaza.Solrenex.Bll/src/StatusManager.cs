using System;
using System.Collections.Generic;
using System.Transactions;
using System.ComponentModel;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Static data-object class for statuses; lists, pages and saves them, and writes an audit row
    /// for each insert, change and delete.
    /// </summary>
    [DataObject]
    public static class StatusManager
    {
        #region Select

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static StatusCollection GetList()
        {
            StatusCriteria statusCriteria = new StatusCriteria();

            return GetList(statusCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets a sorted list of statuses
        /// </summary>
        /// <param name="sortExpression">The sort order to use</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatusCollection GetList(string sortExpression)
        {
            StatusCriteria statusCriteria = new StatusCriteria();

            return GetList(statusCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Gets a paged list of statuses
        /// </summary>
        /// <param name="startRowIndex">For paging...the starting row index to start displaying</param>
        /// <param name="maximumRows">For paging...the max number of rows that can be displayed on a page</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatusCollection GetList(int startRowIndex, int maximumRows)
        {
            StatusCriteria statusCriteria = new StatusCriteria();

            return GetList(statusCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Gets a filtered list of statuses
        /// </summary>
        /// <param name="statusCriteria">Conatins filter criteria to apply when selecting data</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatusCollection GetList(StatusCriteria statusCriteria)
        {
            return GetList(statusCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets a filtered, sorted list of statuses
        /// </summary>
        /// <param name="statusCriteria">The filter criteria to use when selecting the data</param>
        /// <param name="sortExpression">The sort order to use</param>
        /// <param name="startRowIndex">For paging...the starting row index to start displaying</param>
        /// <param name="maximumRows">For paging...the max number of rows that can be displayed on a page</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static StatusCollection GetList(StatusCriteria statusCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching statuses are loaded before sorting and paging are applied in memory.
            StatusCollection myStatusCollection = StatusDB.GetList(statusCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                myStatusCollection.Sort(new StatusComparer(sortExpression));
            }

            // A negative start or a size of 0 or less returns the full list without paging.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new StatusCollection(myStatusCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return myStatusCollection;
            }
        }

        public static int SelectCountForGetList(StatusCriteria statusCriteria)
        {
            return StatusDB.SelectCountForGetList(statusCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Status GetItem(int id)
        {
            return StatusDB.GetItem(id);
        }

        #endregion

        /// <summary>
        /// Saves an instance of Status to the database.
        /// Calls Validate, then creates a New or Updates an existing record.
        /// </summary>
        /// <param name="myStatus"></param>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Status myStatus)
        {
            if (!myStatus.Validate())
            {
                throw new Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid meter. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps this save and its audit rows out of any caller's transaction, so they
            // are not rolled back with it.
            using (TransactionScope txSave = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The old row is read for auditing before the save overwrites it.
                if (myStatus.mId != 0)
                {   // For AUDIT purposes, the Old data must be retrieved before data gets updated
                    AuditUpdate(myStatus);
                }
                int id = StatusDB.Save(myStatus);
                // mId is still 0 for a new status here because it is assigned only after this
                // check.
                if (myStatus.mId == 0)
                {   // For AUDIT purposes, the New data must be retrieved after data gets saved
                    AuditInsert(myStatus, id);
                }
                myStatus.mId = id;
                txSave.Complete();
                return id;
            }
        }

        /// <summary>
        /// Delete an instance of Status from the database
        /// </summary>
        /// <param name="myStatus"></param>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Status myStatus)
        {
            if (StatusDB.Delete(myStatus.mId))
            {
                AuditDelete(myStatus);
                return myStatus.mId;
            }
            else
            {
                return 0;
            }
        }

        private class StatusComparer : IComparer<Status>
        {
            private string _sortColumn;
            private bool _reverse;

            public StatusComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // A trailing " desc" in any case marks descending and is stripped, leaving the
                // column name.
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

            /// <summary>
            /// No column is matched, so every comparison returns 0 whatever the sort expression.
            /// </summary>
            public int Compare(Status x, Status y)
            {
                int retval = 0;

                int sortModifier = 1;
                if (_reverse)
                {
                    sortModifier = -1;
                }

                return retval * sortModifier;
            }
        }

        #region Audit

        private static void AuditInsert(Status myStatus, int id)
        {
            Solrenex.BusinessEntities.Audit myAudit = new Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myStatus.mUserId;
            // Table 78 and action 1 are the values stored for a status insert; action 3 is used
            // for a delete.
            myAudit.mTableId = (int)Tables.syBa_Status;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)AuditAction.Insert;
            Solrenex.Dal.AuditDB.Save(myAudit);
        }

        private static void AuditDelete(Status myStatus)
        {
            Solrenex.BusinessEntities.Audit myAudit = new Solrenex.BusinessEntities.Audit();
            myAudit.mUserId = myStatus.mUserId;
            myAudit.mTableId = (int)Tables.syBa_Status;
            myAudit.mRowId = myStatus.mId;
            myAudit.mActionId = (int)AuditAction.Delete;
            Solrenex.Dal.AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(Status myStatus)
        {
            Status myOldData = GetItem(myStatus.mId);
            AuditCollection myChanges = Solrenex.Audit.StatusAudit.Audit(myStatus, myOldData);
            if (myChanges != null)
            {
                foreach (Solrenex.BusinessEntities.Audit item in myChanges)
                {
                    // Changes are saved through AuditSave with false, unlike the statement
                    // manager, which calls AuditManager.Save.
                    AuditManager.AuditSave(false, item);
                }
            }
        }

        #endregion
    }
}
