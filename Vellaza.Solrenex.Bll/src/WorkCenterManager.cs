/*
 * Handles listing, loading, saving and deleting work center records, and keeps an audit trail of
 * those changes. GetList loads matching rows from WorkCenterDB, then optionally sorts them with a
 * nested comparer and pages them in memory. Save validates the entity first, then audits an update
 * against the stored row before writing it, and audits an insert afterwards with the new id.
 * Delete audits only when the data layer confirms the removal.
 */
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class WorkCenterManager
    {
        #region Methods

        /// <summary>
        /// Default select for data-source controls, with no criteria, no sorting and no paging.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static WorkCenterCollection GetList()
        {
            WorkCenterCriteria workcenterCriteria = new WorkCenterCriteria();
            return GetList(workcenterCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkCenterCollection GetList(string sortExpression)
        {
            WorkCenterCriteria workcenterCriteria = new WorkCenterCriteria();
            return GetList(workcenterCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkCenterCollection GetList(int startRowIndex, int maximumRows)
        {
            WorkCenterCriteria workcenterCriteria = new WorkCenterCriteria();
            return GetList(workcenterCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkCenterCollection GetList(WorkCenterCriteria workcenterCriteria)
        {
            return GetList(workcenterCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Core list method behind the other overloads. Negative or zero paging values return the
        /// whole sorted list unchanged.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkCenterCollection GetList(WorkCenterCriteria workcenterCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Sorting and paging below operate on this fully loaded collection rather than in the
            // query.
            WorkCenterCollection mCol = WorkCenterDB.GetList(workcenterCriteria);

            if (string.IsNullOrEmpty(sortExpression) == false)
                mCol.Sort(new WorkCenterComparer(sortExpression));

            // Example: startRowIndex 5 and maximumRows 5 yield items 5 to 9. When fewer rows
            // remain, Take returns only those that exist.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new WorkCenterCollection(mCol.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return mCol;
        }

        /// <summary>
        /// Gives the unpaged match count, so a paging control can size itself while GetList returns
        /// one page.
        /// </summary>
        public static int SelectCountForGetList(WorkCenterCriteria workcenterCriteria)
        {
            return WorkCenterDB.SelectCountForGetList(workcenterCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkCenter GetItem(int id)
        {
            return WorkCenterDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(WorkCenter myWorkCenter)
        {
            // An entity that fails Validate raises an exception before anything is written.
            if (!myWorkCenter.Validate())
                throw new Validation.InvalidSaveOperationException("Can't save an invalid workcenter. Please make sure Validate() returns true before you call Save.");

            // With Suppress, the audit and save writes do not join any caller's transaction and
            // commit independently.
            using (TransactionScope mScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // An existing record must be audited before the save, while the stored row still
                // holds the old values.
                if (myWorkCenter.mId != 0) AuditUpdate(myWorkCenter);

                int insertedId = WorkCenterDB.Save(myWorkCenter);

                // mId has not been updated yet, so zero still identifies a new record.
                if (myWorkCenter.mId == 0) AuditInsert(myWorkCenter, insertedId);

                // Stores the database id on the caller's object. Repeating Save then takes the
                // update path.
                myWorkCenter.mId = insertedId;

                mScope.Complete();

                return insertedId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(WorkCenter myWorkCenter)
        {
            // Returns the id when the data layer confirms the delete, otherwise 0, and audits only
            // the success case.
            if (WorkCenterDB.Delete(myWorkCenter.mId))
            {
                AuditDelete(myWorkCenter);
                return myWorkCenter.mId;
            }
            else
                return 0;
        }

        #endregion Methods

        #region Utilities
        /// <summary>
        /// Splits a sort expression into column and direction for sorting the in-memory list.
        /// </summary>
        class WorkCenterComparer : System.Collections.Generic.IComparer<WorkCenter>
        {
            private string _sortColumn;
            private bool _reverse;

            public WorkCenterComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // A case-insensitive " desc" suffix marks descending order. "site desc" gives
                // _reverse true.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    // Removes the five characters of " desc", so "site desc" becomes "site".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(WorkCenter x, WorkCenter y)
            {
                int returnValue = 0;

                int factor = 1;
                // Descending order comes from multiplying the result by -1.
                if (_reverse)
                {
                    factor = -1;
                }

                return returnValue * factor;
            }
        }
        #endregion Utilities

        #region Audit
        /// <summary>
        /// Receives the id from Save, because the entity's own mId is still 0 during an insert.
        /// </summary>
        private static void AuditInsert(WorkCenter myWorkCenter, int id)
        {
            BusinessEntities.Audit mAudit = new BusinessEntities.Audit();

            mAudit.mUserId = myWorkCenter.mUserId;
            mAudit.mTableId = (short)Modules.WorkCenter;
            mAudit.mRowId = id;
            mAudit.mActionId = (int)Actions.Insert;

            AuditDB.Save(mAudit);
        }

        private static void AuditDelete(WorkCenter myWorkCenter)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myWorkCenter.mUserId;
            myAudit.mTableId = (short)Modules.WorkCenter;
            // The row is already deleted, so the id is taken from the in-memory entity.
            myAudit.mRowId = myWorkCenter.mId;
            myAudit.mActionId = (int)Actions.Delete;

            Dal.AuditDB.Save(myAudit);
        }


        private static void AuditUpdate(WorkCenter myWorkCenter)
        {
            // Loads the current stored row as the "before" state for the diff against the incoming
            // entity.
            WorkCenter oldData = WorkCenterManager.GetItem(myWorkCenter.mId);

            //compute audit
            AuditCollection mAuditCollection = WorkCenterAudit.Audit(myWorkCenter, oldData);

            //save changes
            if (mAuditCollection != null)
            {
                // Skips a null result. Otherwise each change entry is saved on its own through
                // AuditManager.AuditSave.
                foreach (BusinessEntities.Audit modifiedWorkCenter in mAuditCollection)
                {
                    AuditManager.AuditSave(false, modifiedWorkCenter);
                }
            }
        }

        #endregion

    }
}
