/*
 * Business-layer access to product item cash disbursement rows, following the same pattern: the
 * database supplies filtered lists, this class sorts and pages them in memory, and each save or
 * delete adds an audit entry. DeleteOld removes rows keyed by a product item id rather than by row
 * id, and records that removal as an insert-type audit entry. Save audits updates against the
 * stored row before writing and audits inserts after the new id is known. Sorting accepts a
 * "Column" or "Column desc" expression and recognises only the remarks column.
 */
using System;
using System.Linq;
using System.Transactions;

using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Dal;
using Vellaza.Pelnonix.Audit;
using Vellaza.Pelnonix.Validation;
namespace Vellaza.Pelnonix.Bll
{
    [System.ComponentModel.DataObject]
    public static class ProductItemCashDisbursementManager
    {
        /// <summary>
        /// Takes a product item id, not a disbursement row id, and a user name used only for the
        /// audit entry.
        /// </summary>
        public static int DeleteOld(int product_item, string user_name)
        {
            if (ProductItemCashDisbursementDB.DeleteOld(product_item))
            {
                // The entry is written through AuditInsert, with the product item id as the entity
                // id and a fixed action text; it is written only when the database reports a
                // delete.
                AuditManager.AuditInsert(false, user_name, (int)Vellaza.Pelnonix.AuditEntityTypes.ProductItemCashDisbursement, product_item, "Delete old settings");
                return product_item;
            }
            // A result of 0 means the database reported nothing deleted for that product item.
            return 0;
        }

        #region GetList Methods.

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, true)]
        public static ProductItemCashDisbursementCollection GetList()
        {
            ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria = new ProductItemCashDisbursementCriteria();
            return GetList(productitemcashdisbursementCriteria, String.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ProductItemCashDisbursementCollection GetList(string sortExpression)
        {
            ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria = new ProductItemCashDisbursementCriteria();
            return GetList(productitemcashdisbursementCriteria, sortExpression, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ProductItemCashDisbursementCollection GetList(int startRowIndex, int maximumRows)
        {
            ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria = new ProductItemCashDisbursementCriteria();
            return GetList(productitemcashdisbursementCriteria, String.Empty, startRowIndex, maximumRows);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ProductItemCashDisbursementCollection GetList(ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria)
        {
            return GetList(productitemcashdisbursementCriteria, String.Empty, -1, -1);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ProductItemCashDisbursementCollection GetList(ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria, string sortExpression, int startRowIndex, int maximumRows)
        {
            // The criteria filter is applied by the database call; sorting and paging below act
            // only on the returned list.
            ProductItemCashDisbursementCollection productitemcashdisbursementCollection = ProductItemCashDisbursementDB.GetList(productitemcashdisbursementCriteria);
            if (!String.IsNullOrEmpty(sortExpression))
            {
                productitemcashdisbursementCollection.Sort(new ProductItemCashDisbursementComparer(sortExpression));
            }
            // For example, startRowIndex 40 with maximumRows 20 returns items 41 to 60, a start
            // past the end returns an empty collection, and a negative start or a maximumRows of 0
            // returns everything.
            if (startRowIndex >= 0 && maximumRows > 0)
            {
                return new ProductItemCashDisbursementCollection(productitemcashdisbursementCollection.Skip(startRowIndex).Take(maximumRows).ToList());
            }
            return productitemcashdisbursementCollection;
        }

        /// <summary>
        /// The count is taken in the database with the same criteria, so it ignores sort and
        /// paging.
        /// </summary>
        public static int SelectCountForGetList(ProductItemCashDisbursementCriteria productitemcashdisbursementCriteria)
        {
            return ProductItemCashDisbursementDB.SelectCountForGetList(productitemcashdisbursementCriteria);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static ProductItemCashDisbursement GetItem(int id) 
        {
return ProductItemCashDisbursementDB.GetItem(id);
        }

        #endregion

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, true)]
        public static int Save(ProductItemCashDisbursement myProductItemCashDisbursement)
        {
        	// Validation runs before any audit or database call, so an invalid entity leaves no
        	// trace.
        	if (!myProductItemCashDisbursement.Validate()) 
        	{
        		throw new InvalidSaveOperationException("Can't save an invalid productitemcashdisbursement. Please make sure Validate() returns true before you call Save.");
        	}
int id;
// Suppress means the audit and save calls below are not enlisted in any transaction the caller has
// open.
using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress)) 
{

//update needs auditing before it reaches the database
if (myProductItemCashDisbursement.mId != 0) //if it is not new
    AuditUpdate(myProductItemCashDisbursement);

            
            // For a new entity this is the id the database assigned, and for an existing one it is
            // the row id.
            id = ProductItemCashDisbursementDB.Save(myProductItemCashDisbursement);


// mId is still 0 for a new record, so this check has to precede the assignment below. For example,
// an id of 8 is audited as inserted, and then mId becomes 8.
if (myProductItemCashDisbursement.mId == 0) //it is new record
    AuditInsert(myProductItemCashDisbursement, id);

            // Storing the id means a second Save of this object updates the row instead of
            // inserting again.
            myProductItemCashDisbursement.mId = id;

scope.Complete();
return id;

 }//End using transaction

        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, true)]
        public static int Delete(ProductItemCashDisbursement myProductItemCashDisbursement)
        {
            // Returns the deleted id, or 0 when the database reports no row removed, in which case
            // no audit entry is written.
            if (ProductItemCashDisbursementDB.Delete(myProductItemCashDisbursement.mId))
            {
                AuditDelete(myProductItemCashDisbursement);
                return myProductItemCashDisbursement.mId;
            }
            return 0;
        }

        #region Auditing Methods.

        private static void AuditInsert(ProductItemCashDisbursement myProductItemCashDisbursement, int id)
        {
            AuditManager.AuditInsert(false, myProductItemCashDisbursement.mUserFullName, (int)Vellaza.Pelnonix.AuditEntityTypes.ProductItemCashDisbursement, id, "Insert");
        }

        private static void AuditDelete(ProductItemCashDisbursement myProductItemCashDisbursement)
        {
            AuditManager.AuditDelete(false, myProductItemCashDisbursement.mUserFullName, (int)Vellaza.Pelnonix.AuditEntityTypes.ProductItemCashDisbursement, myProductItemCashDisbursement.mId, "Delete");
        }

        private static void AuditUpdate(ProductItemCashDisbursement myProductItemCashDisbursement)
        {
            // Loads the stored row before it is overwritten, which is why Save runs this ahead of
            // the database write.
            ProductItemCashDisbursement oldProductItemCashDisbursement = ProductItemCashDisbursementManager.GetItem(myProductItemCashDisbursement.mId);

            AuditCollection AC = ProductItemCashDisbursementAudit.Audit(myProductItemCashDisbursement, oldProductItemCashDisbursement);

            // The audit helper may return null, in which case nothing is written; otherwise each
            // entry is saved on its own.
            if (AC != null)
            {
                foreach (BusinessEntities.Audit audit in AC)
                {
                    AuditManager.AuditSave(false, audit);
                }
            }
        }

        #endregion




        #region ProductItemCashDisbursementComparer sorter

        class ProductItemCashDisbursementComparer : System.Collections.Generic.IComparer<ProductItemCashDisbursement>
        {
            private string _sortColumn;

            private bool _reverse = false;

            public ProductItemCashDisbursementComparer(string sortExpression)
            {
                // GetList never passes an empty expression; a direct caller gets "field_name
                // desc", which no case in Compare matches.
                if (String.IsNullOrEmpty(sortExpression))
                {
                    sortExpression = "field_name desc";
                }

                // The suffix test ignores case, so "Remarks Desc" also sorts descending, with the
                // five characters of " desc" trimmed from the column name.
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

            public int Compare(ProductItemCashDisbursement x, ProductItemCashDisbursement y)
            {
                int result = 0;
                // Only REMARKS and FIELD are recognised, both comparing mRemarks ordinally without
                // regard to case. Any other name keeps result at 0, so items compare equal.
                switch (_sortColumn.ToUpperInvariant())
                {
                    case "REMARKS":
                    case "FIELD":
                        result = String.Compare(x.mRemarks, y.mRemarks, StringComparison.OrdinalIgnoreCase);
                        break;
                }

                int dirMod = 1;

                if (_reverse)
                {
                    dirMod = -1;
                }

                // Multiplying by -1 flips the order for descending sorts, so "a" before "b"
                // becomes "b" before "a".
                return result * dirMod;
            }
        }
        #endregion



    }
}
