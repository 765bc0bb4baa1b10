/*
 * Business-layer access to ATC code records through AtcCodeDB, with audit entries written through
 * AuditManager for each change. The several GetList overloads all delegate to one that fetches the
 * rows that match a criteria object, then sorts and pages them in memory. Save refuses invalid
 * objects, audits an update against the stored row before overwriting it, and audits an insert
 * with the id the database returns. Delete audits only when the row was actually removed.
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
    /// The DataObject markings let data source controls find these static methods, with the true
    /// flag naming the default method of each operation.
    /// </summary>
    [DataObject()]
    public static class AtcCodeManager
    {
        #region Public Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static AtcCodeCollection GetList()
        {
            AtcCodeCriteria atccodeCriteria = new AtcCodeCriteria();
            return GetList(atccodeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AtcCodeCollection GetList(string sortExpression)
        {
            AtcCodeCriteria atccodeCriteria = new AtcCodeCriteria();
            // No paging is requested, so the whole list comes back, sorted only if sortExpression
            // is non-empty.
            return GetList(atccodeCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AtcCodeCollection GetList(int startRowIndex, int maximumRows)
        {
            AtcCodeCriteria atccodeCriteria = new AtcCodeCriteria();
            return GetList(atccodeCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AtcCodeCollection GetList(AtcCodeCriteria atccodeCriteria)
        {
            return GetList(atccodeCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// The full criteria-matched set is loaded before the in-memory sort and paging, so the
        /// cost does not shrink with the page size.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AtcCodeCollection GetList(AtcCodeCriteria atccodeCriteria, string sortExpression,
            int startRowIndex, int maximumRows)
        {
            AtcCodeCollection atccodeCollection = AtcCodeDB.GetList(atccodeCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                atccodeCollection.Sort(new AtcCodeComparer(sortExpression));
            }

            // A page is taken only when the start is non-negative and the size is positive. For
            // example, start 5 and size 5 return the items at indexes 5 to 9, and -1 paging
            // returns the loaded collection itself.
            if ((startRowIndex >= 0) && (maximumRows > 0))
            {
                return new AtcCodeCollection(atccodeCollection.
                        Skip(startRowIndex).
                        Take(maximumRows).
                        ToList());
            }
            else
            {
                return atccodeCollection;
            }
        }

        /// <summary>
        /// Gives the total count for the criteria, which paged callers need because GetList returns
        /// only the requested slice.
        /// </summary>
        public static int SelectCountForGetList(AtcCodeCriteria atccodeCriteria)
        {
            return AtcCodeDB.SelectCountForGetList(atccodeCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static AtcCode GetItem(int id)
        {
            return AtcCodeDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(AtcCode myAtcCode)
        {
            // Save requires Validate to return true, otherwise it throws
            // InvalidSaveOperationException and nothing is written.
            if (!myAtcCode.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid atccode. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps this block out of any ambient transaction, so the audit and database
            // calls do not join the caller's transaction.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before AtcCodeDB.Save, because it reads the stored row
                // as the old state for comparison.
                if (myAtcCode.mId != 0)
                {
                    AuditUpdate(myAtcCode);
                }
                int id = AtcCodeDB.Save(myAtcCode);
                // mId has not been replaced yet, so a zero here still marks a new record, which is
                // audited under the id just returned.
                if (myAtcCode.mId == 0)
                {
                    AuditInsert(myAtcCode, id);
                }
                myAtcCode.mId = id;
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(AtcCode myAtcCode)
        {
            // The record is audited and its id returned only when AtcCodeDB.Delete reports true;
            // otherwise the method returns 0.
            if (AtcCodeDB.Delete(myAtcCode.mId))
            {
                AuditDelete(myAtcCode);
                return myAtcCode.mId;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Private Static Methods

        private static void AuditInsert(AtcCode myAtcCode, int id)
        {
            AuditManager.AuditInsert(false,
                myAtcCode.mUserFullName, (int)Tables.qaQt_AtcCode, id, "Insert");
        }

        private static void AuditDelete(AtcCode myAtcCode)
        {
            AuditManager.AuditDelete(false,
                myAtcCode.mUserFullName, (int)Tables.qaQt_AtcCode, myAtcCode.mId, "Delete");
        }

        private static void AuditUpdate(AtcCode myAtcCode)
        {
            // Loads the current stored version by id so AtcCodeAudit.Audit can compare old and new
            // values. Each returned audit entry is saved, and a null collection is skipped.
            AtcCode oldAtcCode = GetItem(myAtcCode.mId);
            AuditCollection auditCollection = AtcCodeAudit.Audit(myAtcCode, oldAtcCode);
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
        /// Sorts ATC codes for GetList from a column name, reversing the order when the name ends
        /// in " desc" in any letter case.
        /// </summary>
        private class AtcCodeComparer : IComparer<AtcCode>
        {
            private string _sortColumn;
            private bool _reverse;

            public AtcCodeComparer(string sortExpression)
            {
                //sortExpression may be null if this method is called from a control
                //in which no SortExpression is specified 
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Removes the five-character " desc" suffix, so "Remarks desc" leaves
                    // "Remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }


            #region IComparer Members

            public int Compare(AtcCode x, AtcCode y)
            {
                int result = 0;
                // Only REMARKS or FIELD, matched ignoring case, compare mRemarks
                // case-insensitively. Other columns return 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }
                // For descending order the sign is flipped, so 1 becomes -1.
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
