/*
 * Business logic for purchase rows that belong to a product item, built on ProductItemPurchaseDB
 * and AuditManager. GetList overloads all funnel into one method that loads matches from the
 * database and then sorts and pages them in memory. Save and Delete wrap the database call with
 * audit entries, and Save relies on mId being 0 for new rows. ProductItemManager.Save calls Save
 * and Delete here for the purchases listed on a product item.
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
    public static class ProductItemPurchaseManager
	{

        /// <summary>
        /// Deletes the purchases of a product item through ProductItemPurchaseDB.DeleteOld. On
        /// success it logs one "Delete old settings" entry under the product item id and returns
        /// that id. Otherwise it returns 0 and writes no audit entry.
        /// </summary>
        public static int DeleteOld(int product_item, String user_name)
        {
            if (ProductItemPurchaseDB.DeleteOld(product_item) == true)
            {
                AuditManager.AuditInsert(false, user_name, (int)Tables.qaQt_ProductItemPurchase, product_item, "Delete old settings");
                return product_item;
            }
            else
                return 0;
        }

		#region GetList
        /// <summary>
        /// This is the default select method. It passes an empty criteria with no sort and no
        /// paging (-1, -1).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductItemPurchaseCollection GetList()
        {
            ProductItemPurchaseCriteria productitempurchaseCriteria = new ProductItemPurchaseCriteria();
            return GetList(productitempurchaseCriteria, String.Empty, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemPurchaseCollection GetList(string sortExpression)
        {
            ProductItemPurchaseCriteria productitempurchaseCriteria = new ProductItemPurchaseCriteria();
            return GetList(productitempurchaseCriteria, sortExpression, -1, -1);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemPurchaseCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductItemPurchaseCriteria productitempurchaseCriteria = new ProductItemPurchaseCriteria();
            return GetList(productitempurchaseCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemPurchaseCollection GetList(ProductItemPurchaseCriteria productitempurchaseCriteria)
        {

            return GetList(productitempurchaseCriteria, String.Empty, -1, -1);
        }

        /// <summary>
        /// Sorting and paging happen in memory after ProductItemPurchaseDB.GetList returns all
        /// matches.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductItemPurchaseCollection GetList(ProductItemPurchaseCriteria productitempurchaseCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
   
            ProductItemPurchaseCollection productitempurchases = ProductItemPurchaseDB.GetList(productitempurchaseCriteria);

            if (!String.IsNullOrEmpty(sortExpression))
            {
                productitempurchases.Sort(new ProductItemPurchaseComparer(sortExpression));
            }

            // For example, start 10 and size 5 returns items 10 to 14 in a new collection. A
            // negative start or a size of 0 returns the full list.
            if (startRowIndex >= 0 && maximumRows>0)
            {
                return new ProductItemPurchaseCollection(productitempurchases.Skip(startRowIndex).Take(maximumRows).ToList());

            }

            return productitempurchases;
        }



        /// <summary>
        /// Returns the database row count for the criteria, independent of the in-memory paging.
        /// </summary>
        public static int SelectCountForGetList(ProductItemPurchaseCriteria productitempurchaseCriteria)
        {
            return ProductItemPurchaseDB.SelectCountForGetList(productitempurchaseCriteria);

        }
		#endregion

		#region GetItem

        [DataObjectMethod(DataObjectMethodType.Select, false)]
		public static ProductItemPurchase GetItem(int id)
		{
			return ProductItemPurchaseDB.GetItem(id);
		}
		#endregion

		#region Save / Delete Methods



        [DataObjectMethod(DataObjectMethodType.Update, true)]
		public static int Save(ProductItemPurchase myProductItemPurchase)
		{
			// Save refuses an entity whose Validate is false by throwing
			// InvalidSaveOperationException, before anything is written.
			if (!myProductItemPurchase.Validate())
			{
                throw new InvalidSaveOperationException("Can't save an invalid productitempurchase. Please make sure Validate() returns true before you call Save.");
			}

            // Suppress keeps these writes out of any transaction the caller has open.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // For an existing row, the old version is read and audited before the save
                // overwrites it.
                if (myProductItemPurchase.mId != 0)
                    AuditUpdate(myProductItemPurchase);

                int id = ProductItemPurchaseDB.Save(myProductItemPurchase);


                // A new row is audited only after the database has assigned its id.
                if (myProductItemPurchase.mId == 0)
                    AuditInsert(myProductItemPurchase, id);

                // Updated after the audit check; setting it before would hide the insert from that
                // check.
                myProductItemPurchase.mId = id;

                transactionScope.Complete();

                return id;
            }


        }

        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(ProductItemPurchase myProductItemPurchase)
        {
            // Only a successful database delete is audited and returns the id; a failed delete
            // returns 0.
            if (ProductItemPurchaseDB.Delete(myProductItemPurchase.mId) == true)
            {
                AuditDelete(myProductItemPurchase);
                return myProductItemPurchase.mId;
            }
            else
                return 0;
        }

       

		/// <summary>
		/// Sorts purchases by a named column, with an optional trailing " desc" for descending.
		/// </summary>
		private class ProductItemPurchaseComparer : IComparer<ProductItemPurchase>
		{
			private string _sortColumn;
			private bool _reverse;

			public ProductItemPurchaseComparer(string sortExpression)
			{
				if (String.IsNullOrEmpty(sortExpression))
				{
					sortExpression = "field_name desc";
				}

				// For example, "Remarks desc" becomes column "Remarks" with _reverse true;
				// "Remarks" alone stays ascending.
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

			public int Compare(ProductItemPurchase x, ProductItemPurchase y)
			{
				int num = 0;
				// Only REMARKS and FIELD compare, by mRemarks ignoring case; any other name
				// compares every pair as equal.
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
				// The sign flip turns an ascending comparison into a descending one.
				return num * rev;
			}
		}


		#endregion

  
        /// <summary>
        /// Records the insert under the id returned by the database, with the entity's user name.
        /// </summary>
        private static void AuditInsert(ProductItemPurchase myProductItemPurchase, int id)
        {
            AuditManager.AuditInsert(false,myProductItemPurchase.mUserFullName, (int)Tables.qaQt_ProductItemPurchase, id, "Insert");
        }

        private static void AuditDelete(ProductItemPurchase myProductItemPurchase)
        {
            AuditManager.AuditDelete(false, myProductItemPurchase.mUserFullName, (int)Tables.qaQt_ProductItemPurchase, myProductItemPurchase.mId, "Delete");
        }

        /// <summary>
        /// Diffs the new purchase against the stored one through ProductItemPurchaseAudit and saves
        /// each resulting entry; a null collection writes nothing.
        /// </summary>
        private static void AuditUpdate(ProductItemPurchase myProductItemPurchase)
        {
            ProductItemPurchase myOldProductItemPurchase = ProductItemPurchaseManager.GetItem(myProductItemPurchase.mId);

            AuditCollection myAuditCollection = ProductItemPurchaseAudit.Audit(myProductItemPurchase, myOldProductItemPurchase);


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
