/*
 * Business-layer access to approval code records. Static methods read lists and single items
 * through ApprovalCodeDB, write and delete through it, and log audit entries through AuditManager
 * around each change. The full GetList overload does all the list work: it fetches by criteria,
 * sorts in memory with the nested comparer, then cuts out one page. Each shorter overload forwards
 * to it with an empty criteria object, an empty sort and -1 paging. Save validates first, audits
 * an update before the database write so the old row can still be read, and audits an insert after
 * it, once the new id is known.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// DataObject and the DataObjectMethod attributes let data source designers list these static
    /// methods as select, update and delete operations, and the true flag marks the default method
    /// of each kind.
    /// </summary>
    [DataObject()]
    public static class ApprovalCodeManager
    {
        #region Public Methods

        /// <summary>
        /// Returns whatever ApprovalCodeDB.GetListAvailable gives for an empty criteria object,
        /// without the sorting or paging that GetList applies.
        /// </summary>
        public static ApprovalCodeCollection GetListAvailable()
        {
            ApprovalCodeCriteria approvalcodeCriteria = new ApprovalCodeCriteria();
            return ApprovalCodeDB.GetListAvailable(approvalcodeCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ApprovalCodeCollection GetList()
        {
            ApprovalCodeCriteria approvalcodeCriteria = new ApprovalCodeCriteria();
            // An empty sort and -1 paging make the full overload return the list unsorted and
            // unpaged.
            return GetList(approvalcodeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeCollection GetList(string sortExpression)
        {
            ApprovalCodeCriteria approvalcodeCriteria = new ApprovalCodeCriteria();
            return GetList(approvalcodeCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeCollection GetList(int startRowIndex, int maximumRows)
        {
            ApprovalCodeCriteria approvalcodeCriteria = new ApprovalCodeCriteria();
            return GetList(approvalcodeCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeCollection GetList(ApprovalCodeCriteria approvalcodeCriteria)
        {
            return GetList(approvalcodeCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Loads the whole filtered set and then sorts and pages it in memory, so every call reads
        /// all matching rows even when only one page is wanted.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCodeCollection GetList(ApprovalCodeCriteria approvalcodeCriteria, string sortExpression,
            int startRowIndex, int maximumRows)
        {
            ApprovalCodeCollection approvalcodeCollection = ApprovalCodeDB.GetList(approvalcodeCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                approvalcodeCollection.Sort(new ApprovalCodeComparer(sortExpression));
            }

            // Paging happens only when both values are usable. For example, startRowIndex 20 with
            // maximumRows 10 returns the 21st to 30th items, a start past the end returns an empty
            // collection, and -1 or 0 returns the whole list.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new ApprovalCodeCollection(approvalcodeCollection.
                        Skip(startRowIndex).
                        Take(maximumRows).
                        ToList());
            }
            else
            {
                return approvalcodeCollection;
            }
        }

        /// <summary>
        /// Counts rows for the same criteria so a pager can size itself, since paged GetList
        /// returns only one slice.
        /// </summary>
        public static int SelectCountForGetList(ApprovalCodeCriteria approvalcodeCriteria)
        {
            return ApprovalCodeDB.SelectCountForGetList(approvalcodeCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ApprovalCode GetItem(int id)
        {
            return ApprovalCodeDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ApprovalCode myApprovalCode)
        {
            // Validate must return true, otherwise an InvalidSaveOperationException is thrown and
            // nothing is written or audited.
            if (!myApprovalCode.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid approvalcode. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the audit and database calls inside outside any transaction the caller
            // has open, so a rollback of the caller's transaction does not undo them.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero mId means the row already exists. The update audit must run before
                // the save because it rereads the stored row to get the old values.
                if (myApprovalCode.mId != 0)
                {
                    AuditUpdate(myApprovalCode);
                }
                int id = ApprovalCodeDB.Save(myApprovalCode);
                // mId still holds its pre-save value here because it is only overwritten below, so
                // zero still means this was an insert, which is audited with the id the save
                // returned.
                if (myApprovalCode.mId == 0)
                {
                    AuditInsert(myApprovalCode, id);
                }
                myApprovalCode.mId = id;
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ApprovalCode myApprovalCode)
        {
            // The delete is audited, and the id returned, only when ApprovalCodeDB.Delete reports
            // success; otherwise the method returns 0 and writes no audit entry.
            if (ApprovalCodeDB.Delete(myApprovalCode.mId))
            {
                AuditDelete(myApprovalCode);
                return myApprovalCode.mId;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Private Static Methods

        private static void AuditInsert(ApprovalCode myApprovalCode, int id)
        {
            AuditManager.AuditInsert(false,
                myApprovalCode.mUserFullName, (int)Tables.qaQt_ApprovalCode, id, "Insert");
        }

        private static void AuditDelete(ApprovalCode myApprovalCode)
        {
            AuditManager.AuditDelete(false,
                myApprovalCode.mUserFullName, (int)Tables.qaQt_ApprovalCode, myApprovalCode.mId, "Delete");
        }

        private static void AuditUpdate(ApprovalCode myApprovalCode)
        {
            // The stored row is read by id before the save changes it. ApprovalCodeAudit.Audit
            // builds the audit entries from the new and old objects, and each entry is then saved
            // one at a time; a null collection saves nothing.
            ApprovalCode oldApprovalCode = GetItem(myApprovalCode.mId);
            AuditCollection auditCollection = ApprovalCodeAudit.Audit(myApprovalCode, oldApprovalCode);
            if (auditCollection!=null)
            {
                foreach (BusinessEntities.Audit audit in auditCollection)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

        #region IComparer

        /// <summary>
        /// Orders approval codes for GetList from a sort expression such as "Remarks" or "Remarks
        /// desc".
        /// </summary>
        private class ApprovalCodeComparer : IComparer<ApprovalCode>
        {
            private string _sortColumn;
            private bool _reverse;

            public ApprovalCodeComparer(string sortExpression)
            {
                //sortExpression may be null if this method is called from a control
                //in which no SortExpression is specified 
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The " desc" suffix is matched regardless of case. For example, "remarks DESC"
                // sets _reverse, and dropping its last five characters leaves "remarks" as the
                // column.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }


            #region IComparer Members

            public int Compare(ApprovalCode x, ApprovalCode y)
            {
                int result = 0;
                // Column names match case-insensitively. REMARKS and FIELD both compare mRemarks
                // ignoring case, and any other column leaves result at 0, so every pair counts as
                // equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                // Descending order flips the sign of the result, so a -1 from the string
                // comparison becomes 1.
                int reverseInt = 1;
                if (_reverse)
                {
                    reverseInt = -1;
                }
                return result * reverseInt;
            }

            #endregion

    }
    #endregion

}

}
