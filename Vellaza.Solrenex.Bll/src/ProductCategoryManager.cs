using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Validation;
using Vellaza.Solrenex.Dal;

using System.Linq; 
using System.ComponentModel;

using Vellaza.Solrenex.Audit;

namespace Vellaza.Solrenex.Bll
{
    /// <summary>
    /// PURPOSE: Handle Update/Insert of Product Category Table
    /// </summary>
    [DataObject]
    public static class ProductCategoryManager
    {

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductCategoryCollection GetList()
        {
            ProductCategoryCriteria productCategoryCriteria = new ProductCategoryCriteria();
            return GetList(productCategoryCriteria, string.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductCategoryCollection GetList(string sortExpression)
        {
            ProductCategoryCriteria productCategoryCriteria = new ProductCategoryCriteria();
            return GetList(productCategoryCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductCategoryCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductCategoryCriteria productCategoryCriteria = new ProductCategoryCriteria();
            return GetList(productCategoryCriteria, string.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductCategoryCollection GetList(ProductCategoryCriteria productCategoryCriteria)
        {
            return GetList(productCategoryCriteria, string.Empty, -1, -1);
        }

        /// <summary>
        /// Contains Master List
        /// </summary>
        /// <param name="productCategoryCriteria"></param>
        /// <param name="sortExpression"></param>
        /// <param name="startRowIndex">Delimited by Paging Size. Sets from what record the selection is to take place.</param>
        /// <param name="maximumRows">Delimited by Paging Size. Sets the size of the record selected.</param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductCategoryCollection GetList(ProductCategoryCriteria productCategoryCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // call database view
            ProductCategoryCollection productCategoryCollections = ProductCategoryDB.GetList(productCategoryCriteria);

            // now sort list
            if (!string.IsNullOrEmpty(sortExpression))
            {
                // Sorting happens before paging, so each page is a slice of the sorted list rather
                // than of the order the view returned.
                productCategoryCollections.Sort(
                    new ProductCategoryComparer(
                        sortExpression)
                );
            }

            // return filtered list when paging..
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                // Skip and Take pick the page after sorting. For example, startRowIndex 20 and
                // maximumRows 10 return items 21 to 30. A start past the end gives an empty
                // collection.
                return new ProductCategoryCollection(
                    (from tran in productCategoryCollections
                        select tran).Skip(startRowIndex).Take(maximumRows).ToList()
                );
            }
            // return the list itself
            else
            {
                // A negative startRowIndex or a maximumRows of zero or less means no paging, and
                // the whole list is returned.
                return productCategoryCollections;
            }
        }

        /// <summary>
        /// Parses a sort expression such as "Name" or "Name desc" into a column and a direction for
        /// List-style sorting.
        /// </summary>
        private class ProductCategoryComparer : IComparer<ProductCategory>
        {
            private string _sortColumn;
            private bool _reverse;

            public ProductCategoryComparer(string sortExpression)
            {
                // if not provided
                if (string.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // Check and process the given sort expression.
                _reverse = sortExpression.ToUpperInvariant().EndsWith(" desc",
                    System.StringComparison.OrdinalIgnoreCase);

                if (_reverse)
                {
                    // This cuts the 5 characters of " desc". For example, "Name desc" becomes
                    // "Name".
                    _sortColumn = sortExpression.Substring(0,
                        sortExpression.Length - 5);
                }
                else
                {
                    _sortColumn = sortExpression;
                }
            }

            // Compare two product categories based on the given criteria.
            public int Compare(ProductCategory x, ProductCategory y)
            {
                // No column is matched here, so every pair compares equal whatever the sort
                // expression.
                int compareResult = 0;

                // Reverse the comparison if required.
                int modifier = _reverse ? -1 : 1;

                // Multiplying by -1 flips the sign of the result, which turns an ascending order
                // into a descending one.
                return compareResult * modifier;
            }
        }

        /// <summary>
        /// Select the Row Count of Master List (Used for the Paging)
        /// </summary>
        /// <param name="productCategoryCriteria"></param>
        /// <returns></returns>
        public static int SelectCountForGetList(ProductCategoryCriteria productCategoryCriteria)
        {
            // Counts with the same criteria as GetList, so a pager's total matches the unpaged
            // list.
            return ProductCategoryDB.SelectCountForGetList(productCategoryCriteria);
        }


        /// <summary>
        /// Selects details from product category given a valid primary key
        /// </summary>
        /// <param name="id">primary key</param>
        /// <returns>productcategory with this primary key, null otherwise</returns>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductCategory GetItem(int id)
        {
            return ProductCategoryDB.GetItem(id);
        }

        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(ProductCategory myProductCategory)
        {
            // Validate must pass before anything is written, so no audit row is recorded for a
            // rejected save.
            if (!myProductCategory.Validate())
            {
                throw new InvalidSaveOperationException(
                "Can't save an invalid productCategory. " +
                "Please make sure Validate() returns true before you call Save.");
            }

            // Suppress runs the save and its audit rows outside any ambient transaction. Complete
            // does not tie them together, so each write stands on its own.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Audit if Update id is not equal to zero
                if (myProductCategory.mId != 0) AuditUpdate(myProductCategory);

                // save the transaction
                int id = ProductCategoryDB.Save(myProductCategory);

                // Audit if Insert
                if (myProductCategory.mId == 0) AuditInsert(myProductCategory, id);

                // Get the ID
                myProductCategory.mId = id;

                // Transaction
                scope.Complete();
                return id;
            }
        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        /// <summary>
        /// Delete a productcategory in the database using the primary key
        /// </summary>
        /// <param name="myProductCategory">product category to delete</param>
        /// <returns>returns the id if the product category is deleted successfully and 0 otherwise</returns>
        public static int Delete(ProductCategory myProductCategory)
        {
            // The delete audit is written only when the delete reports success. A failed delete
            // returns 0 and leaves no audit row.
            if (ProductCategoryDB.Delete(myProductCategory.mId))
            {
                AuditDelete(myProductCategory);

                return myProductCategory.mId;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// INSERT Audit Transaction
        /// </summary>
        /// <param name="myProductCategory"></param>
        /// <param name="id"></param>
        private static void AuditInsert(ProductCategory myProductCategory, int id)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myProductCategory.mUserId;
            myAudit.mTableId = (int)Enums.Table.ProductCategory;
            // Uses the id returned by the save, since the entity's own mId is still 0 at this
            // point.
            myAudit.mRowId = id;
            myAudit.mActionId = (int)Enums.Action.Insert;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// DELETE Audit Transaction
        /// </summary>
        /// <param name="myProductCategory"></param>
        private static void AuditDelete(ProductCategory myProductCategory)
        {
            BusinessEntities.Audit myAudit = new BusinessEntities.Audit();

            myAudit.mUserId = myProductCategory.mUserId;
            myAudit.mTableId = (int)Enums.Table.ProductCategory;
            myAudit.mRowId = myProductCategory.mId;
            myAudit.mActionId = (int)Enums.Action.Delete;

            AuditDB.Save(myAudit);
        }

        /// <summary>
        /// UPDATE Audit Transaction
        /// </summary>
        /// <param name="myProductCategory"></param>
        private static void AuditUpdate(ProductCategory myProductCategory)
        {
            ProductCategory oldProductCategory;
            // Loads the row as stored to compare against the incoming values. If no row exists for
            // this id, the old value passed to the diff is whatever GetItem returns for a missing
            // key.
            oldProductCategory = GetItem(myProductCategory.mId);

            AuditCollection collection = ProductCategoryAudit.Audit(myProductCategory, oldProductCategory);

            // A null collection writes nothing.
            if (collection != null)
            {
                foreach (BusinessEntities.Audit audit in collection)
                {
                    AuditManager.Save(audit);
                }
            }



        }

    }
}
