/*
 * Business-layer access to project phase records, following the same pattern as the project
 * manager and exposed to data-bound controls through DataObject attributes. All GetList overloads
 * reduce to one call that loads the filtered rows from ProjectPhaseDB, optionally sorts them with
 * the nested comparer, and then optionally cuts out a page. Save validates the phase, writes audit
 * entries around ProjectPhaseDB.Save, and writes the new id back onto the entity. Delete audits
 * only a confirmed removal. The manager is static and keeps no state between calls.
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
    /// Summary description for ProjectPhaseManager
    /// </summary>
    /// 
    [DataObject]
    public static class ProjectPhaseManager
    {
        #region Select Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProjectPhaseCollection GetList()
        {
            ProjectPhaseCriteria projectPhaseCriteria = new ProjectPhaseCriteria();
            // Passing string.Empty and -1 for both paging values skips sorting and paging
            // entirely.
            return GetList(projectPhaseCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectPhaseCollection GetList(string sortExpression)
        {
            ProjectPhaseCriteria projectPhaseCriteria = new ProjectPhaseCriteria();
            return GetList(projectPhaseCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectPhaseCollection GetList(int startRowIndex, int maximumRows)
        {
            ProjectPhaseCriteria projectPhaseCriteria = new ProjectPhaseCriteria();
            return GetList(projectPhaseCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectPhaseCollection GetList(ProjectPhaseCriteria projectPhaseCriteria)
        {
            return GetList(projectPhaseCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectPhaseCollection GetList(ProjectPhaseCriteria projectPhaseCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The database applies only the criteria, so sorting and paging below operate on the
            // complete result held in memory.
            ProjectPhaseCollection myProjectPhaseCollection = ProjectPhaseDB.GetList(projectPhaseCriteria);
            #region Sort
            if (!string.IsNullOrEmpty(sortExpression))
            {
                myProjectPhaseCollection.Sort(new ProjectPhaseComparer(sortExpression));
            }
            #endregion

            #region Paging
            // Example: startRowIndex 0 with maximumRows 25 returns the first 25 phases. Any
            // negative start, or a maximumRows of 0 or less, returns the full sorted collection
            // unchanged.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ProjectPhaseCollection(myProjectPhaseCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            #endregion
            else return myProjectPhaseCollection;
        }

        #region Sorting
        /// <summary>
        /// sorting the columns.
        /// </summary>
        private class ProjectPhaseComparer : IComparer<ProjectPhase>
        {
            /// <summary>
            /// Column part of the sort expression, with any trailing " desc" already removed.
            /// </summary>
            private string _sortColumn;
            /// <summary>
            /// True when the expression ended in " desc" (ignoring case); Compare then negates
            /// every result.
            /// </summary>
            private bool _reverse;

            public ProjectPhaseComparer(string sortExpression)
            {
                // Unreachable from GetList, which constructs the comparer only for non-empty
                // expressions.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // Example: "field desc" gives _reverse true and a _sortColumn of "field", because
                // exactly the 5 characters of " desc" are removed. Without the suffix, the whole
                // expression is used as the column name.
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

            public int Compare(ProjectPhase x, ProjectPhase y)
            {
                int result = 0;
                // FIELD is the only handled column, and it orders by mRemarks ordinally ignoring
                // case. An unknown column yields 0 for every pair.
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
                // A result of 0 stays 0 when reversed, so unknown columns stay unordered in either
                // direction.
                return result * reverse;
            }
        }
        #endregion

        /// <summary>
        /// Applies the same criteria in the database to return the total match count, which is
        /// unaffected by paging.
        /// </summary>
        public static int SelectCountForGetList(ProjectPhaseCriteria projectPhaseCriteria)
        {
            return ProjectPhaseDB.SelectCountForGetList(projectPhaseCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProjectPhase GetItem(int id)
        {
            return ProjectPhaseDB.GetItem(id);
        }

        #endregion

        #region Save

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ProjectPhase myProjectPhase)
        {
            // Validation must pass before any audit or database write takes place.
            if (!myProjectPhase.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid project. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the body with no ambient transaction, so the writes below are not part
            // of any transaction the caller may have open.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))//suppress element is used when we have to add both accounting and solrenex part. So that the children (other part)cannot rollback by turning the state of transaction root to true.
            {
                // A non-zero mId means the phase already exists, and the old row is read inside
                // AuditUpdate before the save replaces it.
                if (myProjectPhase.mId != 0)
                    AuditUpdate(myProjectPhase);//audit must come first to get old node
                int id = ProjectPhaseDB.Save(myProjectPhase);

                // This check still sees the original mId because it is reassigned only on the next
                // step; for a new phase the insert audit uses the id returned by the save.
                if (myProjectPhase.mId == 0)
                    AuditInsert(myProjectPhase, id);

                // Writes the new id back, so the caller's object now refers to the stored row.
                myProjectPhase.mId = id;
                ts.Complete();
                return id;
            }
        }

        #endregion

        #region Delete

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProjectPhase myProjectPhase)
        {
            // Returns the deleted id on success. Returns 0, without writing an audit entry, when
            // ProjectPhaseDB.Delete reports that nothing was deleted.
            if (ProjectPhaseDB.Delete(myProjectPhase.mId))
            {
                AuditDelete(myProjectPhase);
                return myProjectPhase.mId;
            }
            return 0;
        }
        #endregion

        //audit insert
        private static void AuditInsert(ProjectPhase myProjectPhase, int id)
        {
            AuditManager.AuditInsert(false, myProjectPhase.mUserFullName, (int)BusinessEntities.Tables.syBa_ProjectPhase, id, "Insert");
        }

        private static void AuditDelete(ProjectPhase myProjectPhase)
        {
            AuditManager.AuditDelete(false, myProjectPhase.mUserFullName, (int)BusinessEntities.Tables.syBa_ProjectPhase, myProjectPhase.mId, "Delete");
        }

        private static void AuditUpdate(ProjectPhase myProjectPhase)
        {
            // Fetches the currently stored phase to serve as the old values in the comparison.
            ProjectPhase myProjectPhase2 = GetItem(myProjectPhase.mId);//existing record in db

            Vellaza.Solrenex.BusinessEntities.AuditCollection myAuditCollection = ProjectPhaseAudit.Audit(myProjectPhase, myProjectPhase2);

            // A null result from ProjectPhaseAudit.Audit is treated as nothing to record.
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
