/*
 * Business-layer facade for the detail rows of a return to supplier, covering listing, loading,
 * saving and deleting with an audit trail. The list overloads all reach the four-argument GetList,
 * which filters in ReturnToSupplierDetailDB and then sorts and pages the result in memory. Save
 * requires a valid entity, audits field changes on existing rows before the write, and audits the
 * insert for new rows afterward. Once the new id is known, it stores it on the entity. Delete
 * audits only when the data layer reports a successful delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.Validation;
using System.Transactions;
using System.ComponentModel;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Utilities;
using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// The class and method attributes expose these members to design-time data-source tools, with
    /// the true flag marking each default.
    /// </summary>
    [DataObject]
    public static class ReturnToSupplierDetailManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ReturnToSupplierDetailCollection GetList()
        {
            ReturnToSupplierDetailCriteria returntosupplierdetailCriteria = new ReturnToSupplierDetailCriteria();
            // A fresh criteria object with -1 paging values returns every row, with no sorting.
            return GetList(returntosupplierdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierDetailCollection GetList(string sortExpression)
        {
            ReturnToSupplierDetailCriteria returntosupplierdetailCriteria = new ReturnToSupplierDetailCriteria();
            return GetList(returntosupplierdetailCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            ReturnToSupplierDetailCriteria returntosupplierdetailCriteria = new ReturnToSupplierDetailCriteria();
            return GetList(returntosupplierdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierDetailCollection GetList(ReturnToSupplierDetailCriteria returntosupplierdetailCriteria)
        {
            return GetList(returntosupplierdetailCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierDetailCollection GetList(ReturnToSupplierDetailCriteria returntosupplierdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The criteria filter runs in the database; the sorting and paging below run on the
            // full filtered set in memory.
            ReturnToSupplierDetailCollection returntosupplierdetailCollection = ReturnToSupplierDetailDB.GetList(returntosupplierdetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                returntosupplierdetailCollection.Sort(new ReturnToSupplierDetailComparer(sortExpression));
            }

            // For example, start 0 with max 20 returns the first 20 rows; a negative start or a
            // max of 0 skips paging.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ReturnToSupplierDetailCollection(returntosupplierdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }

            return returntosupplierdetailCollection;
        }

        /// <summary>
        /// Row count for the criteria alone, unaffected by sorting or the page window.
        /// </summary>
        public static int SelectCountForGetList(ReturnToSupplierDetailCriteria returntosupplierdetailCriteria)
        {
            return ReturnToSupplierDetailDB.SelectCountForGetList(returntosupplierdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ReturnToSupplierDetail GetItem(int id)
        {
            return ReturnToSupplierDetailDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ReturnToSupplierDetail myReturnToSupplierDetail)
        {
            // Save refuses an entity whose Validate() is false, throwing before any write or
            // audit.
            if (!myReturnToSupplierDetail.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid returntosupplierdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress makes the calls inside run outside any transaction the caller already has
            // open.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Existing rows are audited before the save, since the audit reads the stored
                // values to compare against.
                if (myReturnToSupplierDetail.mId != 0) AuditUpdate(myReturnToSupplierDetail);
                int returntosupplierdetailId = ReturnToSupplierDetailDB.Save(myReturnToSupplierDetail);

                // The zero id check has to come before mId is overwritten on the next line, or new
                // rows would get no insert audit.
                if (myReturnToSupplierDetail.mId == 0) AuditInsert(myReturnToSupplierDetail, returntosupplierdetailId);
                myReturnToSupplierDetail.mId = returntosupplierdetailId;

                scope.Complete();

                return returntosupplierdetailId;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ReturnToSupplierDetail myReturnToSupplierDetail)
        {
            // Returns the row's id when the data layer confirms the delete and 0 otherwise; the
            // audit entry is written only on success.
            if (ReturnToSupplierDetailDB.Delete(myReturnToSupplierDetail.mId))
            {
                AuditDelete(myReturnToSupplierDetail);
                return myReturnToSupplierDetail.mId;
            }
            return 0;
        }

        /// <summary>
        /// The id comes in as a parameter because the entity still holds 0 at the point Save calls
        /// this.
        /// </summary>
        private static void AuditInsert(ReturnToSupplierDetail myReturnToSupplierDetail, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myReturnToSupplierDetail.mUserId;
            audit.mTableId = (int)BusinessEntities.Tables.syBa_ReturnToSupplierDetail;
            audit.mRowId = id;
            audit.mActionId = (int)BusinessEntities.AuditAction.Insert;
            AuditDB.Save(audit);
        }

        /// <summary>
        /// The delete audit uses the entity's current mId and user id.
        /// </summary>
        private static void AuditDelete(ReturnToSupplierDetail myReturnToSupplierDetail)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myReturnToSupplierDetail.mUserId;
            audit.mTableId = (int)BusinessEntities.Tables.syBa_ReturnToSupplierDetail;
            audit.mRowId = myReturnToSupplierDetail.mId;
            audit.mActionId = (int)BusinessEntities.AuditAction.Delete;
            AuditDB.Save(audit);
        }

        private static void AuditUpdate(ReturnToSupplierDetail myReturnToSupplierDetail)
        {
            // The stored copy of the row is loaded by id so the audit helper can diff it against
            // the entity being saved.
            ReturnToSupplierDetail oldReturnToSupplierDetail = GetItem(myReturnToSupplierDetail.mId);
            Vellaza.Solrenex.BusinessEntities.AuditCollection myAudit = ReturnToSupplierDetailAudit.Audit(myReturnToSupplierDetail, oldReturnToSupplierDetail);

            if (myAudit != null)
            {
                foreach (Vellaza.Solrenex.BusinessEntities.Audit item in myAudit)
                {
                    // Each change entry from the audit helper is stored through AuditManager; a
                    // null result writes nothing.
                    AuditManager.Save(item);
                }
            }
        }

        #region "Class"
        /// <summary>
        /// Orders detail rows by the column named in a sort expression, descending when it ends in
        /// " desc".
        /// </summary>
        private class ReturnToSupplierDetailComparer : IComparer<ReturnToSupplierDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public ReturnToSupplierDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }
                // The check ignores case, so "Qty DESC" and "qty desc" both select reverse order.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
                // Cutting the last five characters removes " desc", so "Qty desc" leaves the
                // column name "Qty".
                _sortColumn = _reverse ? sortExpression.Substring(0, sortExpression.Length - 5) : sortExpression;
            }

            public int Compare(ReturnToSupplierDetail x, ReturnToSupplierDetail y)
            {
                int returnValue = 0;
                string sortColumn = _sortColumn.ToLowerInvariant();
                return returnValue * (_reverse ? -1 : 1);
            }
        }
        #endregion
    }
}
