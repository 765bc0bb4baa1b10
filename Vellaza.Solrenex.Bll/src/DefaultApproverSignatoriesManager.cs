/*
 * Loads and saves DefaultApproverSignatories records for data-bound callers, writing audit entries
 * around each change. The parameterless, sort-only, paging-only and criteria-only GetList
 * overloads all delegate to the four-argument version. That version asks
 * DefaultApproverSignatoriesDB for matching rows and then sorts and slices them in memory. Save
 * checks Validate, audits an update by diffing against the stored row, saves, then audits an
 * insert using the returned id. Delete writes its audit entry only when the data layer confirms
 * removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Transactions;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Provides instance methods and shared (static) methods such as create, save, and delete from the data source. 
    /// </summary>
    [DataObject]
    public static class DefaultApproverSignatoriesManager
    {
        //Get Methods

        /// <summary>
        /// This overloaded method derives a list of DefaultApproverSignatories objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static DefaultApproverSignatoriesCollection GetList()
        {
            // An empty criteria object goes to the data layer, which decides what an unfiltered
            // query returns.
            DefaultApproverSignatoriesCriteria defaultapproversignatoriesCriteria = new DefaultApproverSignatoriesCriteria();

            // -1 paging values and an empty sort tell the full overload to return everything in
            // data-layer order.
            return GetList(defaultapproversignatoriesCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of DefaultApproverSignatories objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultApproverSignatoriesCollection GetList(String sortExpression)
        {
            DefaultApproverSignatoriesCriteria defaultapproversignatoriesCriteria = new DefaultApproverSignatoriesCriteria();

            return GetList(defaultapproversignatoriesCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of DefaultApproverSignatories objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultApproverSignatoriesCollection GetList(int startRowIndex, int maximumRows)
        {
            DefaultApproverSignatoriesCriteria defaultapproversignatoriesCriteria = new DefaultApproverSignatoriesCriteria();
            
            // Paging takes effect only for a start of 0 or more together with a positive maximum;
            // anything else yields the full list.
            return GetList(defaultapproversignatoriesCriteria, String.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// This overloaded method derives a list of DefaultApproverSignatories objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultApproverSignatoriesCollection GetList(DefaultApproverSignatoriesCriteria defaultapproversignatoriesCriteria)
        {
            return GetList(defaultapproversignatoriesCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// This overloaded method derives a list of DefaultApproverSignatories objects based on the given parameters.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultApproverSignatoriesCollection GetList(DefaultApproverSignatoriesCriteria defaultapproversignatoriesCriteria, String sortExpression, int startRowIndex, int maximumRows)
        {
            // The data layer applies the criteria; every matching row is loaded before the
            // in-memory sort and page.
            DefaultApproverSignatoriesCollection defaultapproversignatoriesCollection = DefaultApproverSignatoriesDB.GetList(defaultapproversignatoriesCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                // A null or empty expression leaves the order untouched; otherwise the collection
                // is sorted in place.
                defaultapproversignatoriesCollection.Sort(new DefaultApproverSignatoriesComparer(sortExpression));
            }

            // Example: startRowIndex 50 and maximumRows 10 skip 50 items and take up to 10; with
            // only 55 items, 5 come back.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // The page goes into a new collection, leaving the loaded collection unchanged.
                return new DefaultApproverSignatoriesCollection(defaultapproversignatoriesCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return defaultapproversignatoriesCollection;
        }

        public static int SelectCountForGetList(DefaultApproverSignatoriesCriteria defaultapproversignatoriesCriteria)
        {
            // Returns the data layer's count for the same criteria, so a pager can size itself
            // without loading rows.
            return DefaultApproverSignatoriesDB.SelectCountForGetList(defaultapproversignatoriesCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static DefaultApproverSignatories GetItem(int id)
        {
            // Also serves AuditUpdate, which needs the stored version of a record before it
            // changes.
            return DefaultApproverSignatoriesDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(DefaultApproverSignatories myDefaultApproverSignatories)
        {
            if (!myDefaultApproverSignatories.Validate())
            {
                // Saving is refused with an exception when Validate returns false, before any
                // write happens.
                throw new InvalidSaveOperationException("Can't save an invalid defaultapproversignatories. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the calls below out of any ambient transaction, so each one commits
            // on its own.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // This has to come before the save: AuditUpdate reads the current stored row to
                // find what changed.
                if (myDefaultApproverSignatories.mId != 0) AuditUpdate(myDefaultApproverSignatories);

                int iId = DefaultApproverSignatoriesDB.Save(myDefaultApproverSignatories);

                // Checked against the original mId, so the Add audit is written only for records
                // that came in with id 0.
                if (myDefaultApproverSignatories.mId == 0) AuditInsert(myDefaultApproverSignatories, iId);

                // Updating mId last keeps both checks above working on the caller's original
                // value.
                myDefaultApproverSignatories.mId = iId;

                ts.Complete();

                return iId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(DefaultApproverSignatories myDefaultApproverSignatories)
        {
            // The audit is recorded only after a reported successful delete; a failed delete
            // returns 0.
            if (DefaultApproverSignatoriesDB.Delete(myDefaultApproverSignatories.mId))
            {
                AuditDelete(myDefaultApproverSignatories);
                return myDefaultApproverSignatories.mId;
            }
            return 0;
        }

        #region Audit Methods

        /// <summary>
        /// For an insert the row id is the returned id, since mId is still 0 at this point.
        /// </summary>
        private static void AuditInsert(DefaultApproverSignatories myDefaultApproverSignatories, int id)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myDefaultApproverSignatories.mUserId;
            myAudit.mTableId = (short)AuditedTables.DefaultApproverSignatories;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)AuditedActions.Add;
            AuditDB.Save(myAudit);

        }

        /// <summary>
        /// The logged row id is the object's existing mId.
        /// </summary>
        private static void AuditDelete(DefaultApproverSignatories myDefaultApproverSignatories)
        {
            Audit myAudit = new Audit();
            myAudit.mUserId = myDefaultApproverSignatories.mUserId;
            myAudit.mTableId = (short)AuditedTables.DefaultApproverSignatories;
            myAudit.mRowId = myDefaultApproverSignatories.mId;
            myAudit.mActionId = (byte)AuditedActions.Delete;
            AuditDB.Save(myAudit);

        }

        /// <summary>
        /// Compares the new object with the stored row and saves each resulting audit entry; a null
        /// result writes nothing.
        /// </summary>
        private static void AuditUpdate(DefaultApproverSignatories myDefaultApproverSignatories)
        {

            DefaultApproverSignatories oldDefaultApproverSignatories = GetItem(myDefaultApproverSignatories.mId);
            AuditCollection myAuditCollection = DefaultApproverSignatoriesAudit.Audit(myDefaultApproverSignatories, oldDefaultApproverSignatories);
            if (myAuditCollection != null)
            {
                foreach (Audit myAudit in myAuditCollection)
                {
                    AuditManager.Save(myAudit);
                }
            }
        }

        #endregion

        // Comparer class for sorting

        private class DefaultApproverSignatoriesComparer : IComparer<DefaultApproverSignatories>
        {
            /// <summary>
            /// Sort column with the " desc" suffix stripped.
            /// </summary>
            string _sortColumn;
            /// <summary>
            /// True when the expression ends in " desc", ignoring case.
            /// </summary>
            bool _reverse;


            public DefaultApproverSignatoriesComparer(string sortExpression)
            {
                // GetList only creates this comparer for non-empty expressions, so this default is
                // reached only from other callers.
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                // Example: "Name DESC" ends with " desc" ignoring case, so the last 5 characters
                // are dropped, leaving "Name" with reversal on.
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(DefaultApproverSignatories x, DefaultApproverSignatories y)
            {
                 int iReturn = 0;

                string sortCol = _sortColumn.ToLowerInvariant();

                // A reversed comparer negates the result to flip the ordering.
                return iReturn * (_reverse ? -1 : 1);
            }

        }
    }
}
