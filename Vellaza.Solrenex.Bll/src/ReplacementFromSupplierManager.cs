/*
 * Business-layer facade that lists, loads, saves and deletes supplier replacement records, writing
 * an audit entry for each change it makes. Every list overload funnels into the four-argument
 * GetList, which loads the rows matching the criteria from ReplacementFromSupplierDB and then
 * sorts and pages them in memory. Save validates the record, audits the field changes of an
 * existing record, stores the header, then saves or deletes its detail rows through
 * ReplacementFromSupplierDetailManager. It then audits an insert and writes the new id back onto
 * the record. Delete removes the row and audits it only when the database reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// DataObject and DataObjectMethod let design-time data-source tools find this class and its
    /// methods; a true flag marks the default method for that kind of operation.
    /// </summary>
    [DataObject]
    public static class ReplacementFromSupplierManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReplacementFromSupplierCollection GetList()
        {
            ReplacementFromSupplierCriteria replacementfromsupplierCriteria = new ReplacementFromSupplierCriteria();
            // Passing -1 for both paging arguments turns paging off, so every row is returned
            // unsorted.
            return GetList(replacementfromsupplierCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierCollection GetList(string sortExpression)
        {
            ReplacementFromSupplierCriteria replacementfromsupplierCriteria = new ReplacementFromSupplierCriteria();
            return GetList(replacementfromsupplierCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierCollection GetList(int startRowIndex, int maximumRows)
        {
            ReplacementFromSupplierCriteria replacementfromsupplierCriteria = new ReplacementFromSupplierCriteria();
            return GetList(replacementfromsupplierCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierCollection GetList(ReplacementFromSupplierCriteria replacementfromsupplierCriteria)
        {
            return GetList(replacementfromsupplierCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierCollection GetList(ReplacementFromSupplierCriteria replacementfromsupplierCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The criteria filter runs in the database, but sorting and paging below work on the
            // whole filtered set in memory.
            ReplacementFromSupplierCollection replacementfromsupplierCollection = ReplacementFromSupplierDB.GetList(replacementfromsupplierCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                replacementfromsupplierCollection.Sort(new ReplacementFromSupplierComparer(sortExpression));
            }

            // Paging applies only when both values are in range: start 10 with max 5 returns the
            // 11th to 15th rows, while any negative start or a max of 0 returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReplacementFromSupplierCollection(replacementfromsupplierCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            // Without paging, the collection built by the data layer is handed back as is.
            return replacementfromsupplierCollection;
        }

        /// <summary>
        /// Counts the rows the criteria match, regardless of any sort or page window.
        /// </summary>
        public static int SelectCountForGetList(ReplacementFromSupplierCriteria replacementfromsupplierCriteria)
        {
            return ReplacementFromSupplierDB.SelectCountForGetList(replacementfromsupplierCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplier GetItem(int id)
        {
            return ReplacementFromSupplierDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReplacementFromSupplier myReplacementFromSupplier)
        {
            // Precondition: callers must have Validate() return true, or Save throws before
            // anything is written.
            if (!myReplacementFromSupplier.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid replacementfromsupplier. Please make sure Validate() returns true before you call Save.");
            }

            // With Suppress, the database and audit calls inside run outside any ambient
            // transaction the caller may have open.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // This must run before the header save on the next line, because AuditUpdate reads
                // the stored row to compare old values with the new ones.
                if (myReplacementFromSupplier.mId != 0) AuditUpdate(myReplacementFromSupplier);
                int replacementfromsupplierId = ReplacementFromSupplierDB.Save(myReplacementFromSupplier);

                // Each detail is stamped with the header id returned by the save, so details of a
                // new header get its freshly assigned id, along with the header's user id.
                if (myReplacementFromSupplier.mReplacementFromSupplierDetailCollection != null)
                {
                    foreach (ReplacementFromSupplierDetail replacementfromsupplierdetail in myReplacementFromSupplier.mReplacementFromSupplierDetailCollection)
                    {
                        replacementfromsupplierdetail.mReplacementFromSupplierId = replacementfromsupplierId;
                        replacementfromsupplierdetail.mUserId = myReplacementFromSupplier.mUserId;
                        ReplacementFromSupplierDetailManager.Save(replacementfromsupplierdetail);
                    }
                }
                // Details removed by the user are deleted through the detail manager, which writes
                // its own audit entries.
                if (myReplacementFromSupplier.mDeletedReplacementFromSupplierDetailCollection != null)
                {
                    foreach (ReplacementFromSupplierDetail replacementfromsupplierdetail in myReplacementFromSupplier.mDeletedReplacementFromSupplierDetailCollection)
                    {
                        replacementfromsupplierdetail.mUserId = myReplacementFromSupplier.mUserId;
                        ReplacementFromSupplierDetailManager.Delete(replacementfromsupplierdetail);
                    }
                }

                // mId is still 0 for a new record here because it is only assigned on the next
                // line; swapping these two lines would drop the insert audit.
                if (myReplacementFromSupplier.mId == 0) AuditInsert(myReplacementFromSupplier, replacementfromsupplierId);
                myReplacementFromSupplier.mId = replacementfromsupplierId;

                scope.Complete();

                return replacementfromsupplierId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReplacementFromSupplier myReplacementFromSupplier)
        {
            // Returns the deleted id on success and 0 when the data layer reports no deletion, in
            // which case no audit is written.
            if (ReplacementFromSupplierDB.Delete(myReplacementFromSupplier.mId))
            {
                AuditDelete(myReplacementFromSupplier);
                return myReplacementFromSupplier.mId;
            }
            return 0;
        }

        /// <summary>
        /// Records that the user created the row with the given id; the id is passed in because the
        /// entity's mId is still 0 when this is called.
        /// </summary>
        private static void AuditInsert(ReplacementFromSupplier myReplacementFromSupplier, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myReplacementFromSupplier.mUserId;
            audit.mTableId = (int)Tables.syBa_ReplacementFromSupplier;
            audit.mRowId = id;
            audit.mActionId = (int)AuditAction.Insert;
            AuditDB.Save(audit);
        }

        private static void AuditDelete(ReplacementFromSupplier myReplacementFromSupplier)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myReplacementFromSupplier.mUserId;
            audit.mTableId = (int)Tables.syBa_ReplacementFromSupplier;
            audit.mRowId = myReplacementFromSupplier.mId;
            audit.mActionId = (int)AuditAction.Delete;
            AuditDB.Save(audit);
        }
        private static void AuditUpdate(ReplacementFromSupplier myReplacementFromSupplier)
        {
            // Reloads the stored version by id so the audit helper can diff it against the
            // in-memory changes.
            ReplacementFromSupplier oldReplacementFromSupplier = GetItem(myReplacementFromSupplier.mId);
            AuditCollection myAudit = ReplacementFromSupplierAudit.Audit(myReplacementFromSupplier, oldReplacementFromSupplier);
            // The audit helper may return null, in which case nothing is written.
            if (myAudit != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit item in myAudit)
                {
                    AuditManager.AuditSave(false, item);
                }
            }
        }

        #region "Class"
        /// <summary>
        /// Sorts records by the column named in a sort expression such as "Remarks desc".
        /// </summary>
        private class ReplacementFromSupplierComparer : IComparer<ReplacementFromSupplier>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReplacementFromSupplierComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // GetList builds a comparer only for a non-empty expression, so this default
                    // is reached only when the comparer is created elsewhere.
                    sortExpression = "field_name desc";
                }
                // "Remarks desc" sets _reverse to true; "Remarks" and "Remarks asc" leave it
                // false.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Five characters is the length of " desc", so "Remarks desc" leaves
                    // "Remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ReplacementFromSupplier x, ReplacementFromSupplier y)
            {
                int returnValue = 0;
                // Only "REMARKS" and "FIELD" compare anything, case-insensitively on mRemarks; any
                // other column leaves every pair equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        returnValue = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int multiplier = 1;
                if (_reverse)
                {
                    multiplier = -1;
                }

                // Negating the result flips the order for descending sorts.
                return returnValue * multiplier;
            }
        }
        #endregion
    }
}
