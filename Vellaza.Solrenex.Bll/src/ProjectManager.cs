/*
 * Business-layer access to project records, exposed to data-bound controls through the DataObject
 * attributes. Every list overload funnels into the four-argument GetList, which loads the filtered
 * rows from ProjectDB, then sorts them in memory with the nested comparer and finally pages them
 * with Skip/Take. Save and Delete write through ProjectDB and record audit entries through
 * AuditManager. No state is kept between calls; the one ordering rule is inside Save, where the
 * stored row must be read for auditing before it is overwritten.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using System.Collections.Generic;
using Vellaza.Pelnonix.Bll;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Summary description for ProjectManager
    /// </summary>
    /// 
    [DataObject]
    public static class ProjectManager
    {
        #region Select Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProjectCollection GetList()
        {
            ProjectCriteria projectCriteria = new ProjectCriteria();
            // An empty sort expression and -1 paging values mean every matching row is returned
            // unsorted and unpaged.
            return GetList(projectCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectCollection GetList(string sortExpression)
        {
            ProjectCriteria projectCriteria = new ProjectCriteria();
            return GetList(projectCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectCollection GetList(int startRowIndex, int maximumRows)
        {
            ProjectCriteria projectCriteria = new ProjectCriteria();
            return GetList(projectCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectCollection GetList(ProjectCriteria projectCriteria)
        {
            return GetList(projectCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectCollection GetList(ProjectCriteria projectCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Filtering happens in the database, but sorting and paging below run on the full
            // in-memory result, so the whole matched set is loaded even when only one page is
            // wanted.
            ProjectCollection myProjectCollection = ProjectDB.GetList(projectCriteria);
            #region Sort
            if (!string.IsNullOrEmpty(sortExpression))
            {
                myProjectCollection.Sort(new ProjectComparer(sortExpression));
            }
            #endregion

            #region Paging
            // Paging applies only when both values are usable. For example, startRowIndex 20 and
            // maximumRows 10 return items 20 to 29, or fewer near the end. A start past the end
            // gives an empty collection, and a negative start or a maximumRows of 0 returns the
            // whole list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ProjectCollection(myProjectCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            #endregion
            else return myProjectCollection;
        }

        #region Sorting
        /// <summary>
        /// sorting the columns.
        /// </summary>
        private class ProjectComparer : IComparer<Project>
        {
            /// <summary>
            /// Column name with any " desc" suffix removed; Compare matches it case-insensitively.
            /// </summary>
            private string _sortColumn;
            private bool _reverse;

            public ProjectComparer(string sortExpression)
            {
                // GetList only builds the comparer for a non-empty expression, so this default is
                // reached only by a direct caller.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // Example: "Field DESC" ends with " desc" ignoring case, so _reverse becomes true
                // and the last 5 characters are cut, leaving "Field". An " asc" suffix is not
                // stripped, so "Field asc" matches no column.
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

            public int Compare(Project x, Project y)
            {
                int result = 0;
                // Only FIELD is recognised, and it compares mRemarks ordinally while ignoring
                // case. Any other column leaves result at 0, so every pair compares equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                int reverse = 1;
                if (_reverse)
                {
                    reverse = -1;
                }
                // Multiplying by -1 flips the order for descending sorts; equal pairs stay 0.
                return result * reverse;
            }
        }
        #endregion

        /// <summary>
        /// Counts in the database with the same criteria, independent of paging, so a pager can
        /// show the total number of rows.
        /// </summary>
        public static int SelectCountForGetList(ProjectCriteria projectCriteria)
        {
            return ProjectDB.SelectCountForGetList(projectCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Project GetItem(int id)
        {
            return ProjectDB.GetItem(id);
        }

        #endregion

        #region Save

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Project myProject)
        {
            // Nothing is written or audited for an invalid project; the caller gets an exception
            // instead.
            if (!myProject.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid project. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress the scope has no transaction, so the audit and save calls inside do
            // not join any ambient transaction the caller holds and are not rolled back with it.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))//suppress element is used when we have to add both accounting and solrenex part. So that the children (other part)cannot rollback by turning the state of transaction root to true.
            {
                // An mId of 0 marks a new record, and any other value is an update of an existing
                // row.
                if (myProject.mId != 0)
                    AuditUpdate(myProject);//audit must come first to get old node
                int id = ProjectDB.Save(myProject);

                // mId still holds its pre-save value here. If the assignment below were moved
                // above this check, a new record would never get its insert audit.
                if (myProject.mId == 0)
                    AuditInsert(myProject, id);

                myProject.mId = id;
                ts.Complete();
                return id;
            }
        }

        #endregion

        #region Delete

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Project myProject)
        {
            // The audit entry is written only when the database reports that the row was deleted.
            // The caller gets the deleted id, or 0 when nothing was removed.
            if (ProjectDB.Delete(myProject.mId))
            {
                AuditDelete(myProject);
                return myProject.mId;
            }
            return 0;
        }
        #endregion

        //audit insert
        private static void AuditInsert(Project myProject, int id)
        {
            // The entry is tagged with the project table id and the id returned by ProjectDB.Save,
            // because the entity's own mId is still 0 at this point.
            AuditManager.AuditInsert(false, myProject.mUserFullName, (int)BusinessEntities.Tables.syBa_Project, id, "Insert");
        }

        private static void AuditDelete(Project myProject)
        {
            AuditManager.AuditDelete(false, myProject.mUserFullName, (int)BusinessEntities.Tables.syBa_Project, myProject.mId, "Delete");
        }

        private static void AuditUpdate(Project myProject)
        {
            // Reads the stored row before Save overwrites it, so ProjectAudit.Audit can compare
            // the incoming values against the old ones.
            Project myProject2 = GetItem(myProject.mId);//existing record in db

            Vellaza.Solrenex.BusinessEntities.AuditCollection myAuditCollection = ProjectAudit.Audit(myProject, myProject2);

            // A null collection means there are no entries to record; otherwise each entry is
            // saved separately.
            if (myAuditCollection != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit myAudit in myAuditCollection)
                {
                    AuditManager.AuditSave(false, myAudit);
                }
            }
        }
    }
}
