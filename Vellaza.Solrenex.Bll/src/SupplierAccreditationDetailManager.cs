using System;
using System.Collections.Generic;
using System.Transactions;
using System.ComponentModel;
using System.Linq;

using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// Static data-object class for accreditation detail rows; lists, pages and saves them, and
    /// writes an audit row for each insert, change and delete.
    /// </summary>
    [DataObject]
    public static class SupplierAccreditationDetailManager
    {
        #region Select

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static SupplierAccreditationDetailCollection GetList()
        {
            SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria = new SupplierAccreditationDetailCriteria();

            return GetList(supplieraccreditationdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets a sorted list of supplieraccreditationdetails
        /// </summary>
        /// <param name="sortExpression">The sort order to use</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationDetailCollection GetList(string sortExpression)
        {
            SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria = new SupplierAccreditationDetailCriteria();

            return GetList(supplieraccreditationdetailCriteria, sortExpression, -1, -1);
        }

        /// <summary>
        /// Gets a paged list of supplieraccreditationdetails
        /// </summary>
        /// <param name="startRowIndex">For paging...the starting row index to start displaying</param>
        /// <param name="maximumRows">For paging...the max number of rows that can be displayed on a page</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationDetailCollection GetList(int startRowIndex, int maximumRows)
        {
            SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria = new SupplierAccreditationDetailCriteria();

            return GetList(supplieraccreditationdetailCriteria, string.Empty, startRowIndex, maximumRows);
        }

        /// <summary>
        /// Gets a filtered list of supplieraccreditationdetails
        /// </summary>
        /// <param name="supplieraccreditationdetailCriteria">Conatins filter criteria to apply when selecting data</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationDetailCollection GetList(SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria)
        {
            return GetList(supplieraccreditationdetailCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Gets a filtered, sorted list of supplieraccreditationdetails
        /// </summary>
        /// <param name="supplieraccreditationdetailCriteria">The filter criteria to use when selecting the data</param>
        /// <param name="sortExpression">The sort order to use</param>
        /// <param name="startRowIndex">For paging...the starting row index to start displaying</param>
        /// <param name="maximumRows">For paging...the max number of rows that can be displayed on a page</param>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationDetailCollection GetList(SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The whole filtered list is loaded; the sort and page below act on it in memory.
            SupplierAccreditationDetailCollection supplieraccreditationdetailCollection = SupplierAccreditationDetailDB.GetList(supplieraccreditationdetailCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                supplieraccreditationdetailCollection.Sort(new SupplierAccreditationDetailComparer(sortExpression));
            }

            // Both a non-negative start and a positive size are needed; otherwise every row comes
            // back.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new SupplierAccreditationDetailCollection(supplieraccreditationdetailCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else
            {
                return supplieraccreditationdetailCollection;
            }
        }

        public static int SelectCountForGetList(SupplierAccreditationDetailCriteria supplieraccreditationdetailCriteria)
        {
            return SupplierAccreditationDetailDB.SelectCountForGetList(supplieraccreditationdetailCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static SupplierAccreditationDetail GetItem(int id)
        {
            return SupplierAccreditationDetailDB.GetItem(id);
        }

        #endregion

        /// <summary>
        /// Saves an instance of SupplierAccreditationDetail to the database.
        /// Calls Validate, then creates a New or Updates an existing record.
        /// </summary>
        /// <param name="mySupplierAccreditationDetail"></param>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(SupplierAccreditationDetail mySupplierAccreditationDetail)
        {
            if (!mySupplierAccreditationDetail.Validate())
            {
                throw new Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid supplieraccreditationdetail. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress takes the save and its audit writes out of any ambient transaction.
            using (TransactionScope txSave = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The old row must be read for the change audit before the save replaces it.
                if (mySupplierAccreditationDetail.mId != 0)
                {   // For AUDIT purposes, the Old data must be retrieved before data gets updated
                    AuditUpdate(mySupplierAccreditationDetail);
                }
                int id = SupplierAccreditationDetailDB.Save(mySupplierAccreditationDetail);
                // A new detail still has mId 0 here, which selects the insert audit; mId is set
                // afterwards.
                if (mySupplierAccreditationDetail.mId == 0)
                {   // For AUDIT purposes, the New data must be retrieved after data gets saved
                    AuditInsert(mySupplierAccreditationDetail, id);
                }
                mySupplierAccreditationDetail.mId = id;
                txSave.Complete();
                return id;
            }
        }

        /// <summary>
        /// Delete an instance of SupplierAccreditationDetail from the database
        /// </summary>
        /// <param name="mySupplierAccreditationDetail"></param>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(SupplierAccreditationDetail mySupplierAccreditationDetail)
        {
            if (SupplierAccreditationDetailDB.Delete(mySupplierAccreditationDetail.mId))
            {
                AuditDelete(mySupplierAccreditationDetail);
                return mySupplierAccreditationDetail.mId;
            }
            else
            {
                return 0;
            }
        }

        private class SupplierAccreditationDetailComparer : IComparer<SupplierAccreditationDetail>
        {
            private string _sortColumn;
            private bool _reverse;

            public SupplierAccreditationDetailComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The case-insensitive " desc" suffix sets reverse order and its five characters
                // are removed.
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

            public int Compare(SupplierAccreditationDetail x, SupplierAccreditationDetail y)
            {
                int retval = 0;

                // Only the column name "FIELD", in any case, sorts, by remarks ignoring case; any
                // other name compares every pair as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "FIELD":
                        // string.Compare orders a null remark before any non-null one and treats
                        // two nulls as equal.
                        retval = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int sortModifier = 1;
                if (_reverse)
                {
                    sortModifier = -1;
                }

                return retval * sortModifier;
            }
        }

        #region Audit

        private static void AuditInsert(SupplierAccreditationDetail mySupplierAccreditationDetail, int id)
        {
            // These audit rows record the user's full name rather than a user id, with table 86.
            AuditManager.AuditInsert(false, mySupplierAccreditationDetail.mUserFullName, (int)Tables.syBa_SupplierAccreditationDetail, id, "Insert");
        }

        private static void AuditDelete(SupplierAccreditationDetail mySupplierAccreditationDetail)
        {
            AuditManager.AuditDelete(false, mySupplierAccreditationDetail.mUserFullName, (int)Tables.syBa_SupplierAccreditationDetail, mySupplierAccreditationDetail.mId, "Delete");
        }

        private static void AuditUpdate(SupplierAccreditationDetail mySupplierAccreditationDetail)
        {
            // Reads the stored row so its values can be compared with the incoming ones; a null
            // change list saves no audit rows.
            SupplierAccreditationDetail oldObject = GetItem(mySupplierAccreditationDetail.mId);
            AuditCollection myChanges = Solrenex.Audit.SupplierAccreditationDetailAudit.Audit(mySupplierAccreditationDetail, oldObject);
            if (myChanges != null)
            {
                foreach (Solrenex.BusinessEntities.Audit myAuditItem in myChanges)
                {
                    AuditManager.AuditSave(false, myAuditItem);
                }
            }
        }

        #endregion
    }
}
