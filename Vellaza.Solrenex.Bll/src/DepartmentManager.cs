/*
 * Provides list, count, fetch, save and delete operations for departments, with an audit entry for
 * each insert, update and delete. GetList loads every row matching the criteria from DepartmentDB,
 * then optionally sorts and pages in memory. Save validates, audits an update against the stored
 * row before writing, writes, audits an insert with the returned id, then sets the entity's mId.
 * Department updates write their audit entries through AuditManager.Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.Bll;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject and DataObjectMethod let design-time data source binding find these methods, the
    /// true flag marking each default operation.
    /// </summary>
    [DataObject]
    public static class DepartmentManager
    {
        #region Selections

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static DepartmentCollection GetList()
        {
            DepartmentCriteria criteria = new DepartmentCriteria();
            // No criteria, no sort and -1 paging values return every department as loaded.
            return GetList(criteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DepartmentCollection GetList(string sortExpression)
        {
            DepartmentCriteria criteria = new DepartmentCriteria();
            return GetList(criteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DepartmentCollection GetList(int startRowIndex, int maximumRows)
        {
            DepartmentCriteria criteria = new DepartmentCriteria();
            return GetList(criteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DepartmentCollection GetList(DepartmentCriteria departmentCriteria)
        {
            return GetList(departmentCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DepartmentCollection GetList(DepartmentCriteria departmentCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every matching department is loaded before any sorting or paging is applied.
            DepartmentCollection departmentCollection = DepartmentDB.GetList(departmentCriteria);

            // A non-empty expression builds a DepartmentComparer, which compares every pair as
            // equal whatever column is named.
            if (!string.IsNullOrEmpty(sortExpression))
            {
                departmentCollection.Sort(new DepartmentComparer(sortExpression));
            }
            // Start 5 with size 5 returns departments 5 to 9 of the loaded list; a negative start
            // or a size of 0 returns the loaded collection unchanged.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new DepartmentCollection(departmentCollection.Skip(startRowIndex).Take(maximumRows).ToList<Department>());
            }
            else return departmentCollection;
        }

        /// <summary>
        /// Counts matching departments in the database, giving the total for a paged list.
        /// </summary>
        public static int SelectCountForGetList(DepartmentCriteria departmentCriteria)
        {
            return DepartmentDB.SelectCountForGetList(departmentCriteria);
        }

        #endregion Selections

        #region Manipulations

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Department GetItem(int id)
        {
            // Also used by AuditUpdate to read the stored department before it is overwritten.
            return DepartmentDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Department myDepartment)
        {
            // An invalid department throws InvalidSaveOperationException, so nothing is audited or
            // written.
            if (!myDepartment.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid department. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress means no ambient transaction covers these writes; a failing save after the
            // update audit leaves that audit entry in place.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Update audit runs first so it can diff against the row still in the database.
                if (myDepartment.mId != 0) AuditUpdate(myDepartment);
                int newDepartmentId = DepartmentDB.Save(myDepartment);
                // A new department still has mId 0 here, so its insert is audited with the id just
                // returned.
                if (myDepartment.mId == 0) AuditInsert(myDepartment, newDepartmentId);

                //update the item object with the new id...
                myDepartment.mId = newDepartmentId;

                scope.Complete();

                return newDepartmentId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Department myDepartment)
        {
            // Returns the department's id when the delete succeeds and 0 otherwise, auditing only
            // on success.
            if (DepartmentDB.Delete(myDepartment.mId))
            {
                AuditDelete(myDepartment);
                return myDepartment.mId;
            }
            else return 0;
        }

        #endregion Manipulations

        #region IComparer

        #region DepartmentComparer

        /// <summary>
        /// Parses "column" or "column desc" like the other comparers, but Compare never reads
        /// _sortColumn.
        /// </summary>
        private class DepartmentComparer : IComparer<Department>
        {
            private string _sortColumn;
            private bool _reverse;

            public DepartmentComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // "name desc" sets _reverse and leaves "name" as the column; "name" alone leaves
                // _reverse false.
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

            public int Compare(Department x, Department y)
            {
                // returnValue stays 0, so every pair of departments compares as equal in either
                // direction.
                int returnValue = 0;
                int inverter = 1;
                if (_reverse)
                {
                    inverter = -1;
                }
                // 0 times 1 or -1 is still 0.
                return returnValue * inverter;
            }

        }

        #endregion DepartmentComparer

        #endregion IComparer

        #region Audit

        /// <summary>
        /// Writes one insert entry with the user, the department table id and the new row id.
        /// </summary>
        private static void AuditInsert(Department myDepartment, int id)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myDepartment.mUserId;
            myAudit.mTableId = (short)Tables.tbl_department;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditAction.Insert;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Records the deleted department's own id and user under the delete action.
        /// </summary>
        private static void AuditDelete(Department myDepartment)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myDepartment.mUserId;
            myAudit.mTableId = (short)Tables.tbl_department;
            myAudit.mRowId = myDepartment.mId;
            myAudit.mActionId = (byte)AuditAction.Delete;
            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Diffs the entity against its stored original through DepartmentAudit and saves each
        /// returned entry with AuditManager.Save; a null result saves nothing.
        /// </summary>
        private static void AuditUpdate(Department myDepartment)
        {
            Department original = DepartmentManager.GetItem(myDepartment.mId);
            AuditCollection audit = Vellaza.Solrenex.Audit.DepartmentAudit.Audit(myDepartment, original);
            if (audit != null)
            {
                foreach (var item in audit)
                {
                    AuditManager.Save(item);
                }
            }
        }
        #endregion Audit

    }   // class DepartmentManager
}   // namespace Vellaza.Solrenex.Bll
