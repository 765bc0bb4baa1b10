/*
 * Business logic for product items, and the place where a product item and its four child lists
 * are written together: purchases, sales, cash disbursements and cash receipts. Reads delegate to
 * ProductItemDB, and lists are sorted and paged in memory after the full result is loaded. Save
 * validates and audits the parent, then writes it to get its id. It then copies that id and the
 * parent's user name into every kept child before passing each child to its own manager's Save,
 * and passes each deleted child to that manager's Delete. The mId field decides
 * insert-versus-update auditing and is only overwritten once all children are done.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Validation;

namespace Vellaza.Pelnonix.Bll
{
	[DataObject]
    public static class ProductItemManager
	{
        /// <summary>
        /// Maps ref_id to a product item id through ProductItemDB. The meaning of ref_id is settled
        /// in that class.
        /// </summary>
        public static int GetProductItemId(int ref_id)
        {
            return ProductItemDB.GetProductItemId(ref_id);
        }


		#region GetList
        /// <summary>
        /// This is the default select method. It passes an empty criteria, no sort and -1 paging
        /// values, so every matching row comes back unsorted.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductItemCollection GetList()
        {
            ProductItemCriteria productitemCriteria = new ProductItemCriteria();
            return GetList(productitemCriteria, String.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCollection GetList(string sortExpression)
        {
            ProductItemCriteria productitemCriteria = new ProductItemCriteria();
            return GetList(productitemCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductItemCriteria productitemCriteria = new ProductItemCriteria();
            return GetList(productitemCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCollection GetList(ProductItemCriteria productitemCriteria)
        {

            return GetList(productitemCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// Fetches the full result from the database on every call, then applies sorting and paging
        /// to that list in memory.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCollection GetList(ProductItemCriteria productitemCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
   
            ProductItemCollection productitems = ProductItemDB.GetList(productitemCriteria);

            // An empty or null expression skips sorting and keeps the database order.
            if (!String.IsNullOrEmpty(sortExpression))
            {
                productitems.Sort(new ProductItemComparer(sortExpression));
            }

            // Both conditions must hold for paging. For example, start 0 and size 25 returns the
            // first 25 items as a new collection, while -1 for either value returns the whole
            // list.
            if (startRowIndex >= 0 && maximumRows>0)
            {
                return new ProductItemCollection(productitems.Skip(startRowIndex).Take(maximumRows).ToList());

            }

            return productitems;
        }



        /// <summary>
        /// Returns the database count for the criteria, as used by a paging control next to
        /// GetList.
        /// </summary>
        public static int SelectCountForGetList(ProductItemCriteria productitemCriteria)
        {
            return ProductItemDB.SelectCountForGetList(productitemCriteria);

        }
		#endregion

		#region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ProductItem GetItem(int id)
		{
			return ProductItemDB.GetItem(id);
		}
		#endregion

		#region Save / Delete Methods



        [DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(ProductItem myProductItem)
		{
			// Validation runs first, so an invalid parent throws before any audit, parent write or
			// child write.
			if (!myProductItem.Validate())
			{
                throw new InvalidSaveOperationException("Can't save an invalid productitem. Please make sure Validate() returns true before you call Save.");
			}

            // The suppressed scope keeps all writes below out of any caller transaction. Each
            // write stands on its own once made.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit runs first because it compares against the row still stored in
                // the database.
                if (myProductItem.mId != 0)
                    AuditUpdate(myProductItem);

                // The parent is written first. For a new item this call is what produces the id
                // its children will point to.
                int id = ProductItemDB.Save(myProductItem);

                // Each kept purchase gets the parent id, which a new parent's children cannot have
                // had before, and the parent's user name, which its manager uses for audit
                // entries. A child whose Validate fails throws out of this method after the parent
                // and earlier children are already written.
                if (myProductItem.mProductItemPurchaseCollection != null)
                {
                    foreach (ProductItemPurchase myProductItemPurchase in myProductItem.mProductItemPurchaseCollection)
                    {

                        myProductItemPurchase.mProductItem = id;
                        myProductItemPurchase.mUserFullName = myProductItem.mUserFullName;
                        ProductItemPurchaseManager.Save(myProductItemPurchase);

                    }
                }

                // Deleted purchases only get the user name for their delete audit; their own mId
                // selects the row to remove.
                if (myProductItem.mProductItemPurchaseCollectionDeleted != null)
                {
                    foreach (ProductItemPurchase myProductItemPurchase in myProductItem.mProductItemPurchaseCollectionDeleted)
                    {

                        myProductItemPurchase.mUserFullName = myProductItem.mUserFullName;
                        ProductItemPurchaseManager.Delete(myProductItemPurchase);

                    }
                }
                // Sales follow the same pattern as purchases: kept rows are saved with the parent
                // id and user name, and removed rows are deleted.
                if (myProductItem.mProductItemSalesCollection != null)
                {
                    foreach (ProductItemSales myProductItemSales in myProductItem.mProductItemSalesCollection)
                    {

                        myProductItemSales.mProductItem = id;
                        myProductItemSales.mUserFullName = myProductItem.mUserFullName;
                        ProductItemSalesManager.Save(myProductItemSales);

                    }
                }

                if (myProductItem.mProductItemSalesCollectionDeleted != null)
                {
                    foreach (ProductItemSales myProductItemSales in myProductItem.mProductItemSalesCollectionDeleted)
                    {

                        myProductItemSales.mUserFullName = myProductItem.mUserFullName;
                        ProductItemSalesManager.Delete(myProductItemSales);

                    }
                }
                // Cash disbursements are handled the same way through
                // ProductItemCashDisbursementManager.
                if (myProductItem.mProductItemCashDisbursementCollection != null)
                {
                    foreach (ProductItemCashDisbursement myProductItemCashDisbursement in myProductItem.mProductItemCashDisbursementCollection)
                    {

                        myProductItemCashDisbursement.mProductItem = id;
                        myProductItemCashDisbursement.mUserFullName = myProductItem.mUserFullName;
                        ProductItemCashDisbursementManager.Save(myProductItemCashDisbursement);

                    }
                }

                if (myProductItem.mProductItemCashDisbursementCollectionDeleted != null)
                {
                    foreach (ProductItemCashDisbursement myProductItemCashDisbursement in myProductItem.mProductItemCashDisbursementCollectionDeleted)
                    {

                        myProductItemCashDisbursement.mUserFullName = myProductItem.mUserFullName;
                        ProductItemCashDisbursementManager.Delete(myProductItemCashDisbursement);

                    }
                }
                // Each cash receipt goes through ProductItemCashReceiptsManager.Save, which
                // validates it, audits it and opens its own suppressed scope.
                if (myProductItem.mProductItemCashReceiptsCollection != null)
                {
                    foreach (ProductItemCashReceipts myProductItemCashReceipts in myProductItem.mProductItemCashReceiptsCollection)
                    {

                        myProductItemCashReceipts.mProductItem = id;
                        myProductItemCashReceipts.mUserFullName = myProductItem.mUserFullName;
                        ProductItemCashReceiptsManager.Save(myProductItemCashReceipts);

                    }
                }

                if (myProductItem.mProductItemCashReceiptsCollectionDeleted != null)
                {
                    foreach (ProductItemCashReceipts myProductItemCashReceipts in myProductItem.mProductItemCashReceiptsCollectionDeleted)
                    {

                        myProductItemCashReceipts.mUserFullName = myProductItem.mUserFullName;
                        ProductItemCashReceiptsManager.Delete(myProductItemCashReceipts);

                    }
                }


                // The child loops leave the parent's mId untouched, so 0 here still means the
                // parent was new.
                if (myProductItem.mId == 0)
                    AuditInsert(myProductItem, id);

                // Assigned last so that the insert check above still sees 0 for a new item.
                myProductItem.mId = id;

                transactionScope.Complete();

                return id;
            }


        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProductItem myProductItem)
        {
            // Removes only the parent row through ProductItemDB.Delete. This method does not walk
            // the child collections. It returns the id on success and 0 otherwise, and audits only
            // on success.
            if (ProductItemDB.Delete(myProductItem.mId) == true)
            {
                AuditDelete(myProductItem);
                return myProductItem.mId;
            }
            else
                return 0;
        }

       

		/// <summary>
		/// Compares product items for the in-memory sort in GetList, based on a sort expression
		/// such as "Remarks desc".
		/// </summary>
		private class ProductItemComparer : IComparer<ProductItem>
		{
			private string _sortColumn;
			private bool _reverse;

			public ProductItemComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// The " desc" test ignores case. For example, "remarks desc" sets _reverse and,
				// after dropping 5 characters, leaves "remarks".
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

			public int Compare(ProductItem x, ProductItem y)
			{
				int num = 0;
				// Only REMARKS and FIELD order by mRemarks, ignoring case. Every other column name
				// yields 0 for all pairs.
				switch (_sortColumn.ToUpperInvariant())
				{
                    case "REMARKS":
                    case "FIELD":
					num = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
					break;


				}

				int rev = 1; // forward

				if (_reverse)
				{
				  rev = -1;
				}
				// For descending, a result of 1 becomes -1, which swaps the pair's order.
				return num * rev;
			}
		}


		#endregion

  
        /// <summary>
        /// Audits a new product item under the id returned by ProductItemDB.Save.
        /// </summary>
        private static void AuditInsert(ProductItem myProductItem, int id)
        {
            AuditManager.AuditInsert(false,myProductItem.mUserFullName, (int)Tables.qaQt_ProductItem, id, "Insert");
        }

        private static void AuditDelete(ProductItem myProductItem)
        {
            AuditManager.AuditDelete(false, myProductItem.mUserFullName, (int)Tables.qaQt_ProductItem, myProductItem.mId, "Delete");
        }

        /// <summary>
        /// Loads the stored product item and writes each change entry that ProductItemAudit reports
        /// against the new version. A null collection writes nothing.
        /// </summary>
        private static void AuditUpdate(ProductItem myProductItem)
        {
            ProductItem myOldProductItem = ProductItemManager.GetItem(myProductItem.mId);

            AuditCollection myAuditCollection = ProductItemAudit.Audit(myProductItem, myOldProductItem);


            if (myAuditCollection != null)
            {
                foreach (BusinessEntities.Audit a in myAuditCollection)
                {
                    AuditManager.AuditSave(false, a);
                }
            }


        }


    }
}
