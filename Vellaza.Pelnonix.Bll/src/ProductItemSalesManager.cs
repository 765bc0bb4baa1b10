/*
 * Marked as a data object, this static class wraps the product item sales data layer. Reads go
 * through GetList and GetItem to ProductItemSalesDB, and writes go through Save, Delete and
 * DeleteOld, each of which records an entry with AuditManager when it succeeds. Lists are fetched
 * whole from the data layer, then sorted by the private comparer and paged in memory. Save
 * requires a valid entity, and for an existing row it compares against the stored copy before
 * writing so that changes can be audited field by field. PropertyComparer orders any objects by a
 * property chosen at run time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Transactions;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Audit;

namespace Vellaza.Pelnonix.Bll
{
    /// <summary>
    /// Business logic for product item sales settings.
    ///</summary>
    [DataObject]
    public static class ProductItemSalesManager
    {
        #region DeleteOld
        /// <summary>
        /// Delete the old sales settings of a product item
        /// </summary>
        /// <param name="product_item">The product item whose settings are deleted.</param>
        /// <param name="user_name">The user recorded in the audit trail.</param>
        /// <returns>The product item, or 0 if nothing was deleted.</returns>
        public static int DeleteOld(int product_item, string user_name)
        {
            // The audit entry is written only when the data layer reports a delete, and it uses
            // product_item as the record key; otherwise 0 is returned and nothing is audited.
            if (ProductItemSalesDB.DeleteOld(product_item))
            {
                AuditManager.AuditInsert(false, user_name, (int)SystemTables.ProductItemSales, product_item, "Delete old settings");

                return product_item;
            }
            return 0;
        }
        #endregion

        #region GetList
        /// <summary>
        /// Get a collection of all productitemsales. 
        /// </summary>
        /// <returns>A collection of productitemsales.</returns>        
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductItemSalesCollection GetList()
        {
            ProductItemSalesCriteria productitemsalesCriteria = new ProductItemSalesCriteria();
            // Passing -1 for both paging arguments makes the full overload skip paging and return
            // the whole collection.
            return ProductItemSalesManager.GetList(productitemsalesCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemSalesCollection GetList(string sortExpression)
        {
            ProductItemSalesCriteria productitemsalesCriteria = new ProductItemSalesCriteria();
            return ProductItemSalesManager.GetList(productitemsalesCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemSalesCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductItemSalesCriteria productitemsalesCriteria = new ProductItemSalesCriteria();
            return ProductItemSalesManager.GetList(productitemsalesCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemSalesCollection GetList(ProductItemSalesCriteria productitemsalesCriteria)
        {
            return ProductItemSalesManager.GetList(productitemsalesCriteria, string.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemSalesCollection GetList(ProductItemSalesCriteria productitemsalesCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // Every row matching the criteria is loaded before sorting or paging, so the cost of
            // each call grows with the full match count, not the page size.
            ProductItemSalesCollection productitemsalesCollection = ProductItemSalesDB.GetList(productitemsalesCriteria);
            if (!string.IsNullOrEmpty(sortExpression))
                productitemsalesCollection.Sort(new ProductItemSalesComparer(sortExpression));

            // Paging applies only when both bounds are usable: startRowIndex 20 with maximumRows
            // 10 yields the 21st to 30th rows, a start past the end yields an empty collection,
            // and a negative start or a zero maximum returns the full list.
            if (startRowIndex >= 0 && maximumRows > 0)
                return new ProductItemSalesCollection(productitemsalesCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            else
                return productitemsalesCollection;
        }

        public static int SelectCountForGetList(ProductItemSalesCriteria productitemsalesCriteria)
        {
            // Counts with the same criteria in the data layer, so a pager can show the total while
            // GetList returns one page.
            return ProductItemSalesDB.SelectCountForGetList(productitemsalesCriteria);
        }
        #endregion

        #region GetItem
        // get one row from the productitemsales table.
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemSales GetItem(int id)
        {

            return ProductItemSalesDB.GetItem(id);
        }
        #endregion

        #region Save
        // Save (for both insert and update)
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ProductItemSales myProductItemSales)
        {
            // Invalid entities are rejected before any audit or database work, so a failed
            // validation leaves no trace.
            if (!myProductItemSales.Validate())
            {
                throw new InvalidSaveOperationException("Can't save an invalid productitemsales. Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the audit writes and the save outside any ambient transaction, so a
            // rollback in the caller's transaction does not undo them.
            using (var myScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // A non-zero id marks an existing row; the diff must be taken before the save,
                // because afterwards the stored row would already hold the new values.
                if (myProductItemSales.mId != 0) AuditUpdate(myProductItemSales);

                int _id = ProductItemSalesDB.Save(myProductItemSales);

                // The insert audit needs the id issued by the save, and this test must run before
                // mId is overwritten below, or new rows would go unaudited.
                if (myProductItemSales.mId == 0) AuditInsert(myProductItemSales, _id);

                // Writing the issued id back means a later Save of the same object takes the
                // update path.
                myProductItemSales.mId = _id;

                myScope.Complete();

                return _id;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete ProductItemSales
        /// </summary>
        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProductItemSales myProductItemSales)
        {

            // The audit entry and the returned id depend on the data layer confirming the delete;
            // on failure 0 is returned.
            if (ProductItemSalesDB.Delete(myProductItemSales.mId))
            {
                AuditDelete(myProductItemSales);

                return myProductItemSales.mId;
            }

            return 0;
        }
        #endregion

        #region Audit

        private static void AuditInsert(ProductItemSales myProductItemSales, int id)
        {
            AuditManager.AuditInsert(false, myProductItemSales.mUserFullName, (int)SystemTables.ProductItemSales, id, "Insert");
        }

        private static void AuditDelete(ProductItemSales myProductItemSales)
        {
            AuditManager.AuditDelete(false, myProductItemSales.mUserFullName, (int)SystemTables.ProductItemSales, myProductItemSales.mId, "Delete");
        }

        private static void AuditUpdate(ProductItemSales myProductItemSales)
        {
            // Reloads the stored row by id so ProductItemSalesAudit.Audit can compare the new
            // values against the old ones.
            ProductItemSales _productitemsales = GetItem(myProductItemSales.mId);

            AuditCollection _auditCollection = ProductItemSalesAudit.Audit(myProductItemSales, _productitemsales);

            // A null result means nothing is written; otherwise each entry is saved separately.
            if (_auditCollection != null)
            {
                foreach (BusinessEntities.Audit _audit in _auditCollection)
                {
                    AuditManager.AuditSave(false, _audit);
                }
            }
        }
        #endregion

        #region private class ProductItemSalesComparer
        /// <summary>
        /// Sorts on mRemarks from a sort expression of the form "column" or "column desc".
        /// </summary>
        private class ProductItemSalesComparer : IComparer<ProductItemSales>
        {
            private string _sortColumn;
            private bool _reverse;

            // Constructor with sort expression.
            public ProductItemSalesComparer(string sortExpression)
            {
                if (string.IsNullOrEmpty(sortExpression))
                {
                    // GetList only builds a comparer for a non-empty expression, so this default
                    // is reached only when the class is used directly.
                    sortExpression = "field_name desc";
                }

                // Only a trailing " desc", in any letter case, selects reverse order; "Remarks
                // asc" does not, and keeps " asc" as part of the column name.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc", StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // Cuts off the five characters of " desc", so "Remarks desc" leaves "Remarks".
                    _sortColumn = sortExpression.Substring(0, sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            public int Compare(ProductItemSales x, ProductItemSales y)
            {
                int _valRet = 0;

                // Column names match case-insensitively; "REMARKS" and "FIELD" both compare
                // mRemarks, and any other name leaves the result 0, so every pair counts as equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        {
                            // string.Compare treats null as less than any string, so rows with no
                            // remarks come first in ascending order.
                            _valRet = string.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);

                            break;
                        }
                }

                // Negating the result flips ascending into descending; a 0 stays 0.
                int _order = 1;
                if (_reverse)
                {
                    _order = -1;
                }
                return _valRet * _order;
            }
        }
        #endregion
    }
    /// <summary>
    /// Orders objects of type T by one property's value, read through a PropertyDescriptor, using
    /// the default comparer for that property's type.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly System.Collections.IComparer comparer;
        private System.ComponentModel.PropertyDescriptor propertyDescriptor;
        private int reverse;

        public PropertyComparer(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            this.propertyDescriptor = property;
            // The property type is only known at run time, so Comparer<PropertyType>.Default is
            // fetched by reflection; for an int property this is Comparer<int>.Default, used
            // through the non-generic IComparer so boxed values can be passed.
            Type comparerForPropertyType = typeof(Comparer<>).MakeGenericType(property.PropertyType);
            this.comparer = (System.Collections.IComparer)comparerForPropertyType.InvokeMember("Default", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public, null, null, null);
            this.SetListSortDirection(direction);
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            // Both property values are read and compared; for a descending direction the sign is
            // flipped, so 1 becomes -1.
            return this.reverse * this.comparer.Compare(this.propertyDescriptor.GetValue(x), this.propertyDescriptor.GetValue(y));
        }

        #endregion

        private void SetPropertyDescriptor(System.ComponentModel.PropertyDescriptor descriptor)
        {
            this.propertyDescriptor = descriptor;
        }

        private void SetListSortDirection(System.ComponentModel.ListSortDirection direction)
        {
            // Stores 1 for ascending and -1 for descending as the multiplier Compare applies.
            this.reverse = (direction == System.ComponentModel.ListSortDirection.Ascending) ? 1 : -1;
        }

        public void SetPropertyAndDirection(System.ComponentModel.PropertyDescriptor descriptor, System.ComponentModel.ListSortDirection direction)
        {
            // The value comparer built in the constructor stays in use, so the new descriptor's
            // values must be comparable by it.
            this.SetPropertyDescriptor(descriptor);
            this.SetListSortDirection(direction);
        }
    }
}
