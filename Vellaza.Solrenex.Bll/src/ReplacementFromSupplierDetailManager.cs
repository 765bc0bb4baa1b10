/*
 * Business-layer operations for supplier replacement detail rows, delegating storage to
 * ReplacementFromSupplierDetailDB and writing audit rows under the ReplaceForSupplier table id.
 * The GetList overloads fill in defaults and call the four-argument version. That version loads
 * all rows matching the criteria, optionally sorts them in memory, and then slices out a page.
 * Save checks Validate, diffs an existing row against its stored copy, writes, records an insert
 * audit for a new row, and keeps the returned id. Delete audits only when the data layer confirms
 * the delete.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Audit;

using System.Data;
using System.Collections;

#endregion

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ReplacementFromSupplierDetailManager
    {
        //PUBLIC Functions======================

        #region Public Functions

        #region Get List

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReplacementFromSupplierDetailCollection GetList()
        {
            ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria = new ReplacementFromSupplierDetailCriteria();
            // Default criteria, no sort and -1 paging values return every row unsorted.
            return GetList(replacementfromsupplierdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierDetailCollection GetList(string sortExpression)
        {
            ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria = new ReplacementFromSupplierDetailCriteria();
            return GetList(replacementfromsupplierdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria = new ReplacementFromSupplierDetailCriteria();
            // With no sort expression, the page is taken from the rows in data-layer order.
            return GetList(replacementfromsupplierdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierDetailCollection GetList(ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria)
        {
            return GetList(replacementfromsupplierdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReplacementFromSupplierDetailCollection GetList(ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The full filtered set is loaded first; sorting and paging are applied afterwards in
            // memory.
            ReplacementFromSupplierDetailCollection myData = ReplacementFromSupplierDetailDB.GetList(replacementfromsupplierdetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sort changes myData in place, so the page taken below follows the sorted order.
                myData.Sort(new ReplacementFromSupplierDetailComparer(sortExpression));
            }

            // A page is cut only when start is 0 or more and size is above 0. For example, start 0
            // with size 25 returns the first 25 rows, while any negative start returns the whole
            // list.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReplacementFromSupplierDetailCollection(myData.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
                return myData;
        }

        public static int SelectCountForGetList(ReplacementFromSupplierDetailCriteria replacementfromsupplierdetailCriteria)
        {
            // The total comes from the data layer for the same criteria, independent of any paging
            // or sorting done in GetList.
            return ReplacementFromSupplierDetailDB.SelectCountForGetList(replacementfromsupplierdetailCriteria);
        }

        #endregion

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static  ReplacementFromSupplierDetail GetItem(int id)
        {
             return ReplacementFromSupplierDetailDB.GetItem(id);
        }



        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReplacementFromSupplierDetail myReplacementFromSupplierDetail)
        {
            // Validation failure throws before anything is written or audited.
            if ((!myReplacementFromSupplierDetail.Validate()))
            {
                throw new InvalidSaveOperationException(
                    "Can't save an invalid replacementfromsupplierdetail. Please make sure Validate() returns true before you call Save.");
            }
            // With Suppress, no ambient transaction covers these calls, so audit rows and the save
            // commit separately.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
            {
                if (myReplacementFromSupplierDetail.mId != 0)
                {
                    // The change audit reads the stored row, so it has to happen before the save
                    // replaces those values.
                    AuditUpdate(myReplacementFromSupplierDetail);
                }

                int result = ReplacementFromSupplierDetailDB.Save(myReplacementFromSupplierDetail);

                // mId is unchanged by the save at this point, so 0 still identifies a new row. Its
                // insert audit uses the id returned by the save.
                if (myReplacementFromSupplierDetail.mId == 0)
                {

                    AuditInsert(myReplacementFromSupplierDetail, result);
                }
                // Keeping the returned id makes the next save of this object an update.
                myReplacementFromSupplierDetail.mId = result;
                transaction.Complete();

                return result;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReplacementFromSupplierDetail myReplacementFromSupplierDetail)
        {
            // Returns the deleted id on success and 0 otherwise; the delete audit is written only
            // on success.
            if (ReplacementFromSupplierDetailDB.Delete(myReplacementFromSupplierDetail.mId))
            {

                AuditDelete(myReplacementFromSupplierDetail);

                return myReplacementFromSupplierDetail.mId;
            }

            return 0;
        }

        #endregion
        #region "Audit"

      
        private static void AuditInsert(ReplacementFromSupplierDetail myReplacementFromSupplierDetail, int id)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReplacementFromSupplierDetail.mUserId;
            myAudit.mTableId = (int)DataBaseTables.ReplaceForSupplier;
            myAudit.mRowId = id;
            myAudit.mActionId = (int)DataBaseActions.Insert;

            AuditDB.Save(myAudit);
        }

        private static void AuditDelete(ReplacementFromSupplierDetail myReplacementFromSupplierDetail)
        {
            var myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myReplacementFromSupplierDetail.mUserId;
            myAudit.mTableId = (int)DataBaseTables.ReplaceForSupplier;
            myAudit.mRowId = myReplacementFromSupplierDetail.mId;
            myAudit.mActionId = (int)DataBaseActions.Delete;

            AuditDB.Save(myAudit);
        }

        private static void AuditUpdate(ReplacementFromSupplierDetail myReplacementFromSupplierDetail)
        {

            // The stored row is fetched by mId for comparison with the incoming values; when the
            // comparison returns null, nothing is saved.
            ReplacementFromSupplierDetail oldInstance = GetItem(myReplacementFromSupplierDetail.mId);
            AuditCollection auditList = ReplacementFromSupplierDetailAudit.Audit(myReplacementFromSupplierDetail, oldInstance);
            if (auditList != null)
            {
                foreach (BusinessEntities.Audit audit in auditList)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

        /// <summary>
        /// Turns a sort expression like "Field desc" into a column name and a direction. A trailing
        /// " desc" in any case marks descending and is removed.
        /// </summary>
        private class ReplacementFromSupplierDetailComparer : IComparer<ReplacementFromSupplierDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReplacementFromSupplierDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                _reverse = sortExpression.ToUpperInvariant().EndsWith(
                         " desc", System.StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Cuts the five characters of " desc", e.g. "Field Desc" becomes "Field".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ReplacementFromSupplierDetail x, ReplacementFromSupplierDetail y)
            {
                int result = 0;

                // Only "FIELD" in any case compares rows, by mReason ignoring case. Any other
                // column name, such as the default "field_name", yields 0 for every pair.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        //use this if its a string
                        result = System.String.Compare(x.mReason, y.mReason,
                                                StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int reverse = 1;

                if (_reverse)
                {
                    reverse = -1;
                }

                // A descending sort multiplies by -1, e.g. a comparison of 1 becomes -1.
                return result * reverse;
            }
        }
    }
}
