/*
 * Gives data-bound controls and other callers list, count, single-item, save and delete operations
 * for ProductGrouping records, all backed by Dal.ProductGroupingDB. Every list request funnels
 * into the four-argument GetList, which loads the matching rows, orders them with the nested
 * comparer when a sort expression is supplied, and slices out one page in memory. Save validates,
 * audits and persists the record in that order, then stores the returned id back on the object.
 * Delete audits only after the data layer confirms the removal.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;

namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ProductGroupingManager
    {

        #region Comparer Class

        /// <summary>
        /// Parses a sort expression once at construction into _sortColumn and _reverse; Compare
        /// reads _reverse to decide whether to negate its result.
        /// </summary>
        private class ProductGroupingComparer : IComparer<ProductGrouping>
        {
            private string _sortColumn;
            private bool _reverse;

            public ProductGroupingComparer(string sortExpression)
            {
                // Falls back to a fixed expression for null or empty input; the GetList overload
                // below never reaches this branch, since it skips sorting when the expression is
                // empty.
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Matching is case-insensitive and needs the leading space: "code DESC" counts as
                // descending, but "codedesc" does not.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Cuts the trailing " desc" (five characters), so "code desc" leaves "code" as
                    // the column.
                    _sortColumn = sortExpression.Substring(0,
                        sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ProductGrouping x, ProductGrouping y)
            {
                int result = 0;

                int reverseDiff = 1;
                if (_reverse)
                {
                    reverseDiff = -1;
                }

                return result * reverseDiff;
            }
        }

        #endregion

        #region GetList

        /// <summary>
        /// Default Select method for data-bound controls: empty criteria, no sort, and -1 paging
        /// values that return every row.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductGroupingCollection GetList()
        {
            ProductGroupingCriteria myCriteria = new ProductGroupingCriteria();
            return GetList(myCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductGroupingCollection GetList(string sortExpression)
        {
            ProductGroupingCriteria myCriteria = new ProductGroupingCriteria();
            return GetList(myCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductGroupingCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductGroupingCriteria myCriteria = new ProductGroupingCriteria();
            return GetList(myCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductGroupingCollection GetList(ProductGroupingCriteria productgroupingCriteria)
        {
            return GetList(productgroupingCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// The full list is always fetched first, so sorting and paging cost the same as loading
        /// everything. A page is cut only when startRowIndex &gt;= 0 and maximumRows &gt; 0. For
        /// example, start 0 and max 20 return the first 20 items or fewer. With -1 or 0 in either
        /// argument, the unpaged collection from the data layer is returned.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductGroupingCollection GetList(ProductGroupingCriteria productgroupingCriteria, 
            string sortExpression, int startRowIndex, int maximumRows)
        {
            ProductGroupingCollection productgroupings = Dal.ProductGroupingDB.GetList(productgroupingCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                productgroupings.Sort(new ProductGroupingComparer(sortExpression));
            }

            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ProductGroupingCollection(
                    productgroupings.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            else return productgroupings;
        }

        /// <summary>
        /// Lets a pager get the total row count for the criteria from the data layer instead of
        /// loading the list.
        /// </summary>
        public static int SelectCountForGetList(ProductGroupingCriteria productgroupingCriteria)
        {
            return Dal.ProductGroupingDB.SelectCountForGetList(productgroupingCriteria);
        }

        #endregion

        #region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductGrouping GetItem(int id)
        {
            return Dal.ProductGroupingDB.GetItem(id);
        }

        #endregion

        #region SaveItem

        /// <summary>
        /// Refuses to save an object whose Validate returns false by throwing
        /// InvalidSaveOperationException. A zero mId is treated as an insert and anything else as
        /// an update; the id from the data layer is returned and copied into mId.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ProductGrouping myProductGrouping)
        {
            if (!myProductGrouping.Validate())
            {
                throw new Validation.InvalidSaveOperationException("Can't save an invalid productgrouping. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress keeps the audit and save work out of any transaction the caller already has
            // open.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Auditing before the save lets AuditUpdate load the still-unchanged stored row
                // for comparison; run after the save, both sides would be equal.
                if (myProductGrouping.mId != 0) AuditUpdate(myProductGrouping);
                int id = Dal.ProductGroupingDB.Save(myProductGrouping);

                // Still sees the original mId because the assignment comes afterwards, so an
                // insert audit row is written only for new records, using the freshly returned id.
                if (myProductGrouping.mId == 0) AuditInsert(myProductGrouping, id);

                myProductGrouping.mId = id;

                ts.Complete();
                return id;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Reports the removed id on success and 0 otherwise; no audit row is written when the data
        /// layer returns false.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProductGrouping myProductGrouping)
        {
            if (Dal.ProductGroupingDB.Delete(myProductGrouping.mId))
            {
                AuditDelete(myProductGrouping);
                return myProductGrouping.mId;
            }
            return 0;
        }

        #endregion

        #region Audit

        private static void AuditInsert(ProductGrouping myProductGrouping, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myProductGrouping.mUserId;
            myAudit.mTableId = (int)Tables.syBa_ProductGrouping;
            myAudit.mRowId = id;
            myAudit.mActionId = (byte)Actions.Insert;
            Dal.AuditDB.Save(myAudit);
        }

        private static void AuditDelete(ProductGrouping myProductGrouping)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();
            myAudit.mUserId = myProductGrouping.mUserId;
            myAudit.mTableId = (int)Tables.syBa_ProductGrouping;
            myAudit.mRowId = myProductGrouping.mId;
            myAudit.mActionId = (byte)Actions.Delete;
            Dal.AuditDB.Save(myAudit);
        }

        /// <summary>
        /// Compares the incoming object with a fresh copy from GetItem. Unlike the other audit
        /// paths, which write through Dal.AuditDB or AuditManager.Save, each resulting entry is
        /// passed to AuditManager.AuditSave with false as its first argument. A null collection
        /// from the comparison skips saving entirely.
        /// </summary>
        private static void AuditUpdate(ProductGrouping myProductGrouping)
        {  
            ProductGrouping obj = Bll.ProductGroupingManager.GetItem(myProductGrouping.mId);
            AuditCollection objAudit = Audit.ProductGroupingAudit.Audit(myProductGrouping, obj);

            if (objAudit != null)
            {
                foreach (BusinessEntities.Audit audit in objAudit)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion

    }


}
