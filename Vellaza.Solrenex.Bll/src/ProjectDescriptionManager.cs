/*
 * Lists, counts, loads, saves and deletes project description records for data-bound callers. All
 * GetList shortcuts forward to one overload that reads from ProjectDescriptionDB and sorts and
 * pages the result in memory. Save validates first, then audits and writes inside a suppressed
 * transaction scope, treating an mId of 0 as a new record. Inserts and deletes are logged through
 * AuditManager.AuditInsert and AuditDelete with the user's full name and a fixed action label, and
 * updates are compared by ProjectDescriptionAudit. The nested comparer can order items by their
 * remarks text.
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
    [DataObject]
    public static class ProjectDescriptionManager
    {
        #region Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProjectDescriptionCollection GetList()
        {
            ProjectDescriptionCriteria criteria = new ProjectDescriptionCriteria();
            // Defaults are a fresh criteria object, no sort and -1/-1, so nothing is paged.
            return GetList(criteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectDescriptionCollection GetList(string sortExpression)
        {
            ProjectDescriptionCriteria criteria = new ProjectDescriptionCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectDescriptionCollection GetList(int startRowIndex, int maximumRows)
        {
            ProjectDescriptionCriteria criteria = new ProjectDescriptionCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectDescriptionCollection GetList(ProjectDescriptionCriteria projectDescriptionCriteria)
        {
            return GetList(projectDescriptionCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectDescriptionCollection GetList(ProjectDescriptionCriteria projectDescriptionCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole matching set is loaded first. A sort expression such as "field desc"
            // reorders it by remarks before the page is cut.
            ProjectDescriptionCollection items = ProjectDescriptionDB.GetList(projectDescriptionCriteria);
            // sort the retrieved items
            if (!string.IsNullOrEmpty(sortExpression))
            {
                items.Sort(new ProjectDescriptionManager.ProjectDescriptionComparer(sortExpression));
            }
            // select items within the range
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // startRowIndex 10 with maximumRows 5 returns items 10 through 14 (zero-based) in
                // a new collection. A negative start or a zero size returns the full list instead.
                return new ProjectDescriptionCollection(items.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return items;
        }
        /// <summary>
        /// Gives the row count for the same criteria from ProjectDescriptionDB, for pagers that
        /// need the total alongside a paged GetList.
        /// </summary>
        public static int SelectCountForGetList(ProjectDescriptionCriteria projectDescriptionCriteria)
        {
            return ProjectDescriptionDB.SelectCountForGetList(projectDescriptionCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectDescription GetItem(int id)
        {
            return ProjectDescriptionDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ProjectDescription myProjectDescription)
        {
            // Saving an entity whose Validate() returns false throws InvalidSaveOperationException
            // and writes nothing.
            if (!myProjectDescription.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid project. Please make sure Validate() returns true before you call Save.");
            }
            // Suppress keeps the save and its audits out of any transaction the caller has open.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit reads the current stored row, so it has to run before
                // ProjectDescriptionDB.Save replaces it.
                if (myProjectDescription.mId != 0)
                    AuditUpdate(myProjectDescription);

                int holdId = ProjectDescriptionDB.Save(myProjectDescription);
              
                // mId is still 0 here only for a new record, because the returned key is copied
                // into mId just after this check; the insert audit uses that returned key.
                if (myProjectDescription.mId == 0)
                    AuditInsert(myProjectDescription, holdId);
                myProjectDescription.mId = holdId;


                ts.Complete();
                return holdId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProjectDescription myProjectDescription)
        {
            // The delete audit and the returned id both depend on ProjectDescriptionDB.Delete
            // returning true; otherwise the result is 0.
            if (ProjectDescriptionDB.Delete(myProjectDescription.mId))
            {
                AuditDelete(myProjectDescription);
                return myProjectDescription.mId;
            }
            else
                return 0;
        }

        private static void AuditInsert(ProjectDescription myProjectDescription, int id)
        {
            // Logs the insert under the entity's mUserFullName, with the row id that
            // ProjectDescriptionDB.Save returned and the label "Insert".
            AuditManager.AuditInsert(false, myProjectDescription.mUserFullName, Utilities.AuditAction.ProjectDescription, id, "Insert");
        }

        private static void AuditDelete(ProjectDescription myProjectDescription)
        {
            AuditManager.AuditDelete(false, myProjectDescription.mUserFullName, Utilities.AuditAction.ProjectDescription, myProjectDescription.mId, "Delete");
        }

        private static void AuditUpdate(ProjectDescription myProjectDescription)
        {
            // Loads the stored version by mId so ProjectDescriptionAudit can compare it with the
            // incoming one. A null collection means nothing is written.
            ProjectDescription oldProjectDescription = ProjectDescriptionManager.GetItem(myProjectDescription.mId);
            AuditCollection aul = ProjectDescriptionAudit.Audit(myProjectDescription, oldProjectDescription);
            if (aul != null)
            {
                foreach (BusinessEntities.Audit newAudit in aul)
                {
                    AuditManager.AuditSave(false, newAudit);
                }
            }
        }
        #endregion

        //Sorting
        private class ProjectDescriptionComparer : IComparer<ProjectDescription>
        {
            private string _sortColumn;
            private bool _reverse;

            /// <summary>
            /// A trailing " desc" in any case marks descending order and is removed, so "FIELD
            /// DESC" leaves _sortColumn "FIELD" with _reverse true.
            /// </summary>
            public ProjectDescriptionComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5); ;
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ProjectDescription x, ProjectDescription y)
            {
                int result = 0;
                // Column names are matched after upper-casing, so "field", "Field" and "FIELD" all
                // select the remarks comparison.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        // Remarks are compared ordinally, ignoring case: "alpha" against "Beta"
                        // gives a negative result, so alpha sorts first unless the order is
                        // reversed.
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                    // Any other column name leaves result at 0, so every pair compares equal and
                    // the sort imposes no order.
                    default:
                        break;
                }
                // Multiplying by -1 flips the comparison for descending order: with "field desc",
                // alpha against Beta becomes positive, so Beta sorts first.
                int reverseFlag = 1;
                if (_reverse)
                {
                    reverseFlag = -1;
                }
                return result * reverseFlag;
            }
        }
    }
}
