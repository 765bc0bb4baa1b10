/*
 * Manages work accomplishment records: listing, loading, saving and deleting them. Each save or
 * delete is audited, a save also posts user messages and notification log entries, and saving
 * keeps the record's attached files in step. Lists come from WorkAccomplishmentDB and are sorted
 * and paged in memory, and two extra queries list records for draft projects. Save orders its
 * steps around the entity's mId. While mId still holds its pre-save value, it tells an update
 * (non-zero) from an insert (zero). Only at the end is the database id written back to mId.
 */
using Vellaza.Solrenex.Audit;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.BusinessEntities.SearchCriteria;
using Vellaza.Solrenex.Dal;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Transactions;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class WorkAccomplishmentManager
    {
        #region Methods

        /// <summary>
        /// Passes the project and customer ids straight to the data layer. No sorting or paging is
        /// applied here.
        /// </summary>
        public static WorkAccomplishmentCollection GetListDraftProjectBrowse(int project_by_id, int customer_id)
        {
            return WorkAccomplishmentDB.GetListDraftProjectBrowse(project_by_id, customer_id);
        }
        /// <summary>
        /// Returns the rows tied to one draft project id, unchanged from the data layer.
        /// </summary>
        public static WorkAccomplishmentCollection GetListDraftProject(int draft_project_id)
        {
            return WorkAccomplishmentDB.GetListDraftProject(draft_project_id);
        }

        /// <summary>
        /// Default select method for data-source controls. It asks for everything, with no
        /// criteria, no sort and paging turned off through the -1 values.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static WorkAccomplishmentCollection GetList()
        {
            WorkAccomplishmentCriteria workaccomplishmentCriteria = new WorkAccomplishmentCriteria();
            return GetList(workaccomplishmentCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkAccomplishmentCollection GetList(string sortExpression)
        {
            WorkAccomplishmentCriteria workaccomplishmentCriteria = new WorkAccomplishmentCriteria();
            return GetList(workaccomplishmentCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkAccomplishmentCollection GetList(int startRowIndex, int maximumRows)
        {
            WorkAccomplishmentCriteria workaccomplishmentCriteria = new WorkAccomplishmentCriteria();
            return GetList(workaccomplishmentCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkAccomplishmentCollection GetList(WorkAccomplishmentCriteria workaccomplishmentCriteria)
        {
            return GetList(workaccomplishmentCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// All other GetList overloads end here. Paging applies only when startRowIndex is at least
        /// 0 and maximumRows is above 0.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkAccomplishmentCollection GetList(WorkAccomplishmentCriteria workaccomplishmentCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full result is loaded before sorting and slicing, so both happen in memory on
            // every call.
            WorkAccomplishmentCollection mCol = WorkAccomplishmentDB.GetList(workaccomplishmentCriteria);

            if (string.IsNullOrEmpty(sortExpression) == false)
                mCol.Sort(new WorkAccomplishmentComparer(sortExpression));

            // Example: startRowIndex 0 and maximumRows 25 return the first 25 items as a new
            // collection. Passing -1 returns the loaded collection itself.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new WorkAccomplishmentCollection(mCol.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return mCol;
        }

        /// <summary>
        /// Supplies the total row count for the same criteria, for use alongside the paged list.
        /// </summary>
        public static int SelectCountForGetList(WorkAccomplishmentCriteria workaccomplishmentCriteria)
        {
            return WorkAccomplishmentDB.SelectCountForGetList(workaccomplishmentCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static WorkAccomplishment GetItem(int id)
        {
            return WorkAccomplishmentDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(WorkAccomplishment myWorkAccomplishment)
        {
            // Rejects an invalid entity before any message, audit or database write happens.
            if (!myWorkAccomplishment.Validate())
                throw new Validation.InvalidSaveOperationException("Can't save an invalid workaccomplishment. Please make sure Validate() returns true before you call Save.");

            // Suppress keeps these calls out of any ambient transaction. The save, the file
            // changes, the audits and the notifications each commit separately, so a failure
            // partway leaves the earlier writes in place.
            using (TransactionScope mScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero mId means an existing record. Its change message and audit must come
                // before the save, because AuditUpdate compares against the stored row.
                if (myWorkAccomplishment.mId != 0)
                {
                    MessageUtil.TransactChanged(myWorkAccomplishment.mNumber);
                    AuditUpdate(myWorkAccomplishment);
                }

                // For an update this is expected to return the same id. For an insert it is the
                // new row's id.
                int insertedId = WorkAccomplishmentDB.Save(myWorkAccomplishment);

                //save attached files
                if (myWorkAccomplishment.mAttachedFilesCollection != null)
                {
                    // Each attached file is linked to the saved record through mRowId before it is
                    // saved. For a new record the id exists only after the save above.
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles attachedFile in myWorkAccomplishment.mAttachedFilesCollection)
                    {
                        attachedFile.mRowId = insertedId;
                        AttachedFilesManager.Save(attachedFile);
                    }
                }

                //remove deleted attached
                if (myWorkAccomplishment.mDeletedAttachedFilesCollection != null)
                {
                    // Files the caller marked as removed are deleted one by one. A null collection
                    // skips this step.
                    foreach (Vellaza.Pelnonix.BusinessEntities.AttachedFiles delete in myWorkAccomplishment.mDeletedAttachedFilesCollection)
                        AttachedFilesManager.Delete(delete);
                }

                // The mId check still sees the pre-save value, so the cancellation notice is
                // logged only for an existing record that has a non-empty mCancelledBy.
                if (!string.IsNullOrEmpty(myWorkAccomplishment.mCancelledBy) && myWorkAccomplishment.mId > 0)
                {
                    NotificationLogsDB.SaveNotif(myWorkAccomplishment.mUserId, myWorkAccomplishment.mId,
                        string.Format("{0} {1}", myWorkAccomplishment.mNumber, NotificationLogsMessages.transaction_cancelled),
                        Modules.WorkAccomplishment.ToString(), NotificationLogsMessages.transaction);
                }

                // Still the pre-save id, so this branch runs only for inserts.
                if (myWorkAccomplishment.mId == 0)
                {
                    // The audit row uses insertedId, because the entity's mId is still 0 at this
                    // point.
                    AuditInsert(myWorkAccomplishment, insertedId);

                    // Reads the new row back, so the message and notification use the number as
                    // stored rather than the in-memory value.
                    WorkAccomplishment myRet = GetItem(insertedId);

                    MessageUtil.TransactSaved(myRet.mNumber);

                    NotificationLogsDB.SaveNotif(myWorkAccomplishment.mUserId, insertedId,
                        string.Format("{0} {1}", myRet.mNumber, NotificationLogsMessages.transaction_posted),
                        Modules.WorkAccomplishment.ToString(), NotificationLogsMessages.transaction);
                }

                // Writes the new id onto the caller's object. A later Save of the same object then
                // follows the update path.
                myWorkAccomplishment.mId = insertedId;

                mScope.Complete();

                return insertedId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(WorkAccomplishment myWorkAccomplishment)
        {
            // Gives back the record's id when the data layer reports a deletion and 0 otherwise.
            // Only a successful delete is audited.
            if (WorkAccomplishmentDB.Delete(myWorkAccomplishment.mId))
            {
                AuditDelete(myWorkAccomplishment);
                return myWorkAccomplishment.mId;
            }
            else
                return 0;
        }

        #endregion Methods

        #region Utilities
        /// <summary>
        /// Turns a sort expression into a column name plus a descending flag, and applies that
        /// direction to comparisons.
        /// </summary>
        class WorkAccomplishmentComparer : System.Collections.Generic.IComparer<WorkAccomplishment>
        {
            private string _sortColumn;
            private bool _reverse;

            public WorkAccomplishmentComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // A trailing " desc" in any letter case sets the flag. For example, "date DESC"
                // yields _reverse true and _sortColumn "date".
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(WorkAccomplishment x, WorkAccomplishment y)
            {
                int returnValue = 0;

                // Lower-casing the column makes the match independent of the case the caller used.
                switch (_sortColumn.ToLowerInvariant())
                {
                    default:
                        break;
                }

                // A factor of -1 flips the comparison result to give descending order.
                int factor = _reverse ? -1 : 1;

                return returnValue * factor;
            }
        }
        #endregion Utilities

        #region Audit
        /// <summary>
        /// The id is passed separately because Save calls this before it copies the new id onto the
        /// entity.
        /// </summary>
        private static void AuditInsert(WorkAccomplishment myWorkAccomplishment, int id)
        {
            BusinessEntities.Audit mAudit = new BusinessEntities.Audit();

            mAudit.mUserId = myWorkAccomplishment.mUserId;
            mAudit.mTableId = (short)Modules.WorkAccomplishment;
            mAudit.mRowId = id;
            mAudit.mActionId = (int)Actions.Insert;

            Dal.AuditDB.Save(mAudit);
        }

        private static void AuditDelete(WorkAccomplishment myWorkAccomplishment)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myWorkAccomplishment.mUserId;
            myAudit.mTableId = (short)Modules.WorkAccomplishment;
            // The entity's id is read after the row is deleted. It is still set on the in-memory
            // object.
            myAudit.mRowId = myWorkAccomplishment.mId;
            myAudit.mActionId = (int)Actions.Delete;

            Dal.AuditDB.Save(myAudit);
        }


        private static void AuditUpdate(WorkAccomplishment myWorkAccomplishment)
        {
            // Fetches the stored version before the save, so the diff sees the old values.
            WorkAccomplishment oldData = WorkAccomplishmentManager.GetItem(myWorkAccomplishment.mId);

            //compute audit
            AuditCollection mAuditCollection = WorkAccomplishmentAudit.Audit(myWorkAccomplishment, oldData);

            //save changes
            if (mAuditCollection != null)
            {
                foreach (BusinessEntities.Audit modifiedWorkAccomplishment in mAuditCollection)
                {
                    // Each computed change is stored through AuditManager.Save. The other managers
                    // here use AuditSave instead.
                    AuditManager.Save(modifiedWorkAccomplishment);
                }
            }
        }

        #endregion

    }
}
