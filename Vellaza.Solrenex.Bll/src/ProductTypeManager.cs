/*
 * Business logic for product type records, sitting on top of ProductTypeDB and adding validation,
 * auditing, in-memory sorting and paging. The GetList overloads all funnel into the full overload,
 * which fetches by criteria, sorts with the nested comparer when a sort expression is given, and
 * slices a page only when both paging arguments are usable. Save and Delete write through
 * ProductTypeDB, and the private audit helpers record inserts, deletes and field-level update
 * differences. mId distinguishes new rows (zero) from existing ones.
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
    public static class ProductTypeManager
    {
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductTypeCollection GetList()
        {
            ProductTypeCriteria productTypeCriteria = new ProductTypeCriteria();
            return GetList(productTypeCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTypeCollection GetList(string sortExpression)
        {
            ProductTypeCriteria productTypeCriteria = new ProductTypeCriteria();
            return GetList(productTypeCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTypeCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductTypeCriteria productTypeCriteria = new ProductTypeCriteria();
            return GetList(productTypeCriteria, string.Empty, startRowIndex, maximumRows);
        }
        
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTypeCollection GetList(ProductTypeCriteria productTypeCriteria)
        {
            return GetList(productTypeCriteria, string.Empty, -1, -1);
        }
        
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductTypeCollection GetList(ProductTypeCriteria productTypeCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // All matching rows come back from the data layer; any sorting and paging happen
            // afterwards in memory.
            ProductTypeCollection productTypes = ProductTypeDB.GetList(productTypeCriteria);

            if (!string.IsNullOrEmpty(sortExpression))
            {
                productTypes.Sort(new ProductTypeComparer(sortExpression));
            }

            // Both paging arguments must be usable: startRowIndex 10 with maximumRows 5 returns
            // rows 10 to 14, counted from zero, and any other combination returns the full
            // collection.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ProductTypeCollection(productTypes.Skip(startRowIndex).Take(maximumRows).ToList <ProductType>());
            }
            else
                return productTypes;
        }

        public static int SelectCountForGetList(ProductTypeCriteria productTypeCriteria)
        {
            // The total count uses the same criteria as the list, so a page of results can be
            // shown alongside the overall total.
            return ProductTypeDB.SelectCountForGetList(productTypeCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductType GetItem(int id)
        {
            return ProductTypeDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ProductType myProductType)
        {
            // Validation gates the whole save; failing it throws, and no write or audit happens.
            if (!myProductType.Validate())
			{
				throw new Vellaza.Solrenex.Validation.InvalidSaveOperationException("Can't save an invalid productType. Please make sure Validate() returns true before you call Save.");
			}

            // Suppress detaches these writes from any ambient transaction, so a caller's rollback
            // does not undo them.
            using (TransactionScope myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The stored row is read for the update diff, so this step has to come before the
                // save overwrites it.
                if (myProductType.mId != 0) AuditUpdate(myProductType);
                int id = ProductTypeDB.Save(myProductType);
                // Zero in mId still means new here; the insert audit waits for the id that the
                // save returns.
                if (myProductType.mId == 0) AuditInsert(myProductType, id);
                myProductType.mId = id;
                myScope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProductType myProductType)
        {
            // The deletion is audited only on success; otherwise the method returns 0.
            if (ProductTypeDB.Delete(myProductType.mId))
            {
                AuditDelete(myProductType);
                return myProductType.mId;
            }
            else
                return 0;
        }

        static void AuditInsert(ProductType myProductType, int id)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myProductType.mUserId;
            audit.mTableId = (short)Tables.syBa_ProductType;
            audit.mRowId = id;
            audit.mActionId = (byte)AuditAction.Insert;
            AuditDB.Save(audit);
        }

        static void AuditDelete(ProductType myProductType)
        {
            Vellaza.Solrenex.BusinessEntities.Audit audit = new Vellaza.Solrenex.BusinessEntities.Audit();
            audit.mUserId = myProductType.mUserId;
            audit.mTableId = (short)Tables.syBa_ProductType;
            audit.mRowId = myProductType.mId;
            audit.mActionId = (byte)AuditAction.Delete;
            AuditDB.Save(audit);
        }

        static void AuditUpdate(ProductType myProductType)
        {
            // Fetches the current stored row by id for comparison. Entries from
            // ProductTypeAudit.Audit are saved one by one, here through AuditManager.Save, and a
            // null collection writes nothing.
            ProductType productTypeOld = GetItem(myProductType.mId);
            AuditCollection audits = ProductTypeAudit.Audit(myProductType, productTypeOld);
            if (audits != null)
            {
                foreach(Vellaza.Solrenex.BusinessEntities.Audit audit in audits)
                {
                    AuditManager.Save(audit);
                }
            }
        }

        private class ProductTypeComparer : System.Collections.Generic.IComparer<ProductType>
        {
            string _sortColumn = null;
            bool _reverse;
            public ProductTypeComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                  sortExpression = "field_name desc";
                }

                // Matching ignores case, so "Code desc" and "Code DESC" both mark the order as
                // descending.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Trimming five characters strips " desc", leaving "Code" as the sort column.
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ProductType x, ProductType y)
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
