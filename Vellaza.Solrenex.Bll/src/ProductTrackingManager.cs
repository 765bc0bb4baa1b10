/*
 * Business-layer operations for product tracking records, wrapping ProductTrackingDB with
 * in-memory sorting, paging and audit logging. The list overloads fill in defaults and delegate to
 * one GetList that fetches by criteria, sorts when a sort expression is given, and returns either
 * the full collection or a new collection holding one page. Save validates the entity, audits an
 * update against the stored row before writing, audits an insert after writing, and copies the
 * returned id into mId. Delete audits only when the data layer confirms the removal.
 */
using Vellaza.Solrenex.Bll;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;
using System.Transactions;
using Vellaza.Solrenex.Audit;


namespace Vellaza.Solrenex.Bll
{
    [DataObject]
    public static class ProductTrackingManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductTrackingCollection GetList()
        {
            ProductTrackingCriteria producttrackingCriteria = new ProductTrackingCriteria();
            return GetList(producttrackingCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTrackingCollection GetList(string sortExpression)
        {
            ProductTrackingCriteria producttrackingCriteria = new ProductTrackingCriteria();
            return GetList(producttrackingCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTrackingCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductTrackingCriteria producttrackingCriteria = new ProductTrackingCriteria();
            return GetList(producttrackingCriteria, string.Empty, startRowIndex, maximumRows);
        }
        
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTrackingCollection GetList(ProductTrackingCriteria producttrackingCriteria)
        {
            return GetList(producttrackingCriteria, string.Empty, -1, -1);
        }
        
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTrackingCollection GetList(ProductTrackingCriteria producttrackingCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The data layer returns the complete filtered set; sorting and paging below both work
            // on this in-memory collection.
            ProductTrackingCollection producttrackings = ProductTrackingDB.GetList(producttrackingCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                producttrackings.Sort(new ProductTrackingComparer(sortExpression));
            }

            // For example, a start of 0 with maximumRows 25 yields the first 25 rows. A negative
            // start or a non-positive maximumRows skips paging, which is how the overloads passing
            // -1 get everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ProductTrackingCollection(producttrackings.Skip(startRowIndex).Take(maximumRows).ToList <ProductTracking>());
            }
            else
                return producttrackings;
        }

        public static int SelectCountForGetList(ProductTrackingCriteria producttrackingCriteria)
        {
            // The total comes straight from the data layer for the same criteria, independent of
            // any paging applied in GetList.
            return ProductTrackingDB.SelectCountForGetList(producttrackingCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTracking GetItem(int id)
        {
            return ProductTrackingDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ProductTracking myProductTracking)
        {
            // An invalid entity throws before any database or audit write happens.
            if (!myProductTracking.Validate())
			{
				throw new Vellaza.Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid producttracking. Please make sure Validate() returns true before you call Save.");
			}

            // With Suppress, the writes in this block run outside any surrounding transaction and
            // commit independently of it.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The old row must still be in the database when the diff is taken, so this audit
                // comes before ProductTrackingDB.Save.
                if (myProductTracking.mId != 0) AuditUpdate(myProductTracking);
                int id = ProductTrackingDB.Save(myProductTracking);
                // This test relies on mId not yet being replaced; an insert audit records the id
                // just returned by the save.
                if (myProductTracking.mId == 0) AuditInsert(myProductTracking, id);
                myProductTracking.mId = id;
                myScope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProductTracking myProductTracking)
        {
            // On failure, 0 is returned and no audit row is written.
            if (ProductTrackingDB.Delete(myProductTracking.mId))
            {
                AuditDelete(myProductTracking);
                return myProductTracking.mId;
            }
            else
                return 0;
        }

        static void AuditInsert(ProductTracking myProductTracking, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myProductTracking.mUserId;
            audit.mTableId = (short)Tables.syBa_ProductTracking;
            audit.mRowId = id;
            audit.mActionId = (byte)AuditAction.Insert;
            AuditDB.Save(audit);
        }

        static void AuditDelete(ProductTracking myProductTracking)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myProductTracking.mUserId;
            audit.mTableId = (short)Tables.syBa_ProductTracking;
            audit.mRowId = myProductTracking.mId;
            audit.mActionId = (byte)AuditAction.Delete;
            AuditDB.Save(audit);
        }

        static void AuditUpdate(ProductTracking myProductTracking)
        {
            // Reads the pre-save row by id to compare it with the incoming values; each resulting
            // audit entry is saved in turn, and a null collection is skipped.
            ProductTracking producttrackingOld = GetItem(myProductTracking.mId);
            AuditCollection audits = ProductTrackingAudit.Audit(myProductTracking, producttrackingOld);
            if (audits != null)
            {
                foreach(Vellaza.Solrenex.BusinessEntities.Audit audit in audits)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        private class ProductTrackingComparer : System.Collections.Generic.IComparer<ProductTracking>
        {
            string _sortColumn = null;
            bool _reverse;
            public ProductTrackingComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                  sortExpression = "field_name desc";
                }

                // The suffix match is case-insensitive, so "Date desc" and "Date DESC" are both
                // treated as descending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Five characters is the length of " desc", so "Date desc" becomes the column
                    // "Date".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ProductTracking x, ProductTracking y)
            {
                int ret = 0;
                int reverse = 1;

                if (_reverse)
                {
                    reverse = -1;
                }

                return ret * reverse;
            }
        }
    }
}
