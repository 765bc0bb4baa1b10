/*
 * Business logic for cash receipt rows that belong to a product item. It sits between callers and
 * ProductItemCashReceiptsDB. Reads go to the DB class, and lists are then sorted and paged in
 * memory. Save and Delete write audit entries through AuditManager around the database call. Save
 * needs an entity whose Validate returns true and uses mId to tell a new row (0) from an existing
 * one. ProductItemManager.Save calls Save and Delete here for each receipt attached to a product
 * item.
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
    public static class ProductItemCashReceiptsManager
	{

        /// <summary>
        /// Removes the receipts of the given product item through
        /// ProductItemCashReceiptsDB.DeleteOld. Only when that returns true does it write one audit
        /// record with the text "Delete old settings", keyed by the product item id rather than a
        /// receipt id. It returns product_item on success and 0 otherwise, so callers test the
        /// result against 0.
        /// </summary>
        public static int DeleteOld(int product_item, String user_name)
        {
            if (ProductItemCashReceiptsDB.DeleteOld(product_item) == true)
            {
                AuditManager.AuditInsert(false, user_name, (int)Tables.qaQt_ProductItemCashReceipts, product_item, "Delete old settings");
                return product_item;
            }
            else
                return 0;
        }

		#region GetList
        /// <summary>
        /// This is the default select method. It passes an empty criteria, no sort and -1 paging
        /// values, which the full overload reads as "every row, unsorted".
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductItemCashReceiptsCollection GetList()
        {
            ProductItemCashReceiptsCriteria productitemcashreceiptsCriteria = new ProductItemCashReceiptsCriteria();
            return GetList(productitemcashreceiptsCriteria, String.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCashReceiptsCollection GetList(string sortExpression)
        {
            ProductItemCashReceiptsCriteria productitemcashreceiptsCriteria = new ProductItemCashReceiptsCriteria();
            return GetList(productitemcashreceiptsCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCashReceiptsCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductItemCashReceiptsCriteria productitemcashreceiptsCriteria = new ProductItemCashReceiptsCriteria();
            return GetList(productitemcashreceiptsCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCashReceiptsCollection GetList(ProductItemCashReceiptsCriteria productItemcashreceiptsCriteria)
        {

            return GetList(productItemcashreceiptsCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// Loads every row matching the criteria from the database, then sorts and pages the whole
        /// list in memory.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemCashReceiptsCollection GetList(ProductItemCashReceiptsCriteria productItemcashreceiptsCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
   
            ProductItemCashReceiptsCollection productitemcashreceiptss = ProductItemCashReceiptsDB.GetList(productItemcashreceiptsCriteria);

            // Sorting runs only for a non-empty expression, so the comparer's own fallback
            // expression is never reached from here.
            if (!String.IsNullOrEmpty(sortExpression))
            {
                productitemcashreceiptss.Sort(new ProductItemCashReceiptsComparer(sortExpression));
            }

            // Paging needs a non-negative start and a positive page size. For example, start 20
            // and size 10 keep zero-based items 20 to 29 in a new collection. Any -1 or 0 returns
            // the whole list.
            if (startRowIndex >= 0 && maximumRows>0)
            {
                return new ProductItemCashReceiptsCollection(productitemcashreceiptss.Skip(startRowIndex).Take(maximumRows).ToList());

            }

            return productitemcashreceiptss;
        }



        /// <summary>
        /// Counts matching rows in the database so a pager can size itself. It is separate from the
        /// in-memory Skip/Take above.
        /// </summary>
        public static int SelectCountForGetList(ProductItemCashReceiptsCriteria productItemcashreceiptsCriteria)
        {
            return ProductItemCashReceiptsDB.SelectCountForGetList(productItemcashreceiptsCriteria);

        }
		#endregion

		#region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ProductItemCashReceipts GetItem(int id)
		{
			return ProductItemCashReceiptsDB.GetItem(id);
		}
		#endregion

		#region Save / Delete Methods



        [DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(ProductItemCashReceipts myProductItemCashReceipts)
		{
			// An invalid entity stops here with InvalidSaveOperationException, before any audit or
			// database write.
			if (!myProductItemCashReceipts.Validate())
			{
                throw new InvalidSaveOperationException("Can't save an invalid productItemcashreceipts. Please make sure Validate() returns true before you call Save.");
			}

            // Suppress runs the body outside any ambient transaction. These writes therefore do
            // not join a transaction the caller may have open and are not rolled back with it.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit must run before the save, because AuditUpdate reads the stored
                // row to compare against. After the save the old values are already overwritten.
                if (myProductItemCashReceipts.mId != 0)
                    AuditUpdate(myProductItemCashReceipts);

                int id = ProductItemCashReceiptsDB.Save(myProductItemCashReceipts);


                // mId still holds the caller's value here, so 0 still marks an insert. The insert
                // audit uses the id the database just returned.
                if (myProductItemCashReceipts.mId == 0)
                    AuditInsert(myProductItemCashReceipts, id);

                // Written back only after the insert check. Setting it earlier would make a new
                // row look existing and skip its insert audit.
                myProductItemCashReceipts.mId = id;

                transactionScope.Complete();

                return id;
            }


        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProductItemCashReceipts myProductItemCashReceipts)
        {
            // Deletes by mId. Only on reported success is the delete audited and the id returned;
            // otherwise 0.
            if (ProductItemCashReceiptsDB.Delete(myProductItemCashReceipts.mId) == true)
            {
                AuditDelete(myProductItemCashReceipts);
                return myProductItemCashReceipts.mId;
            }
            else
                return 0;
        }

       

		/// <summary>
		/// Orders receipts by the column named in a sort expression such as "Remarks DESC".
		/// </summary>
		private class ProductItemCashReceiptsComparer : IComparer<ProductItemCashReceipts>
		{
			private string _sortColumn;
			private bool _reverse;

			public ProductItemCashReceiptsComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// A trailing " desc" in any case reverses the order. For example, "Remarks DESC"
				// gives _reverse true, and cutting the last 5 characters leaves column "Remarks".
				// Any other suffix, such as " asc", stays part of the column name.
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

			public int Compare(ProductItemCashReceipts x, ProductItemCashReceipts y)
			{
				int num = 0;
				// Only REMARKS and FIELD are compared, using mRemarks ignoring case. Any other
				// column name leaves num at 0, so every pair compares equal.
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
				// Multiplying by -1 flips the order for a descending sort; equal pairs stay 0.
				return num * rev;
			}
		}


		#endregion

  
        /// <summary>
        /// Logs the insert under the new id with the entity's mUserFullName as the user.
        /// </summary>
        private static void AuditInsert(ProductItemCashReceipts myProductItemCashReceipts, int id)
        {
            AuditManager.AuditInsert(false,myProductItemCashReceipts.mUserFullName, (int)Tables.qaQt_ProductItemCashReceipts, id, "Insert");
        }

        private static void AuditDelete(ProductItemCashReceipts myProductItemCashReceipts)
        {
            AuditManager.AuditDelete(false, myProductItemCashReceipts.mUserFullName, (int)Tables.qaQt_ProductItemCashReceipts, myProductItemCashReceipts.mId, "Delete");
        }

        /// <summary>
        /// Loads the stored row by mId and lets ProductItemCashReceiptsAudit build change entries
        /// from the new and old versions. A null collection writes nothing; otherwise each entry is
        /// saved on its own.
        /// </summary>
        private static void AuditUpdate(ProductItemCashReceipts myProductItemCashReceipts)
        {
            ProductItemCashReceipts myOldProductItemCashReceipts = ProductItemCashReceiptsManager.GetItem(myProductItemCashReceipts.mId);

            AuditCollection myAuditCollection = ProductItemCashReceiptsAudit.Audit(myProductItemCashReceipts, myOldProductItemCashReceipts);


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
