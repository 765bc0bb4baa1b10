using System.ComponentModel;
using System.Transactions;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Bll
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Static data-object facade over ProductDB, with an audit row for every insert, delete and
    /// changed field.
    /// </summary>
    [DataObject]
    public static class ProductManager
    {
        #region Methods

        [DataObjectMethod(DataObjectMethodType.Select, true)]
        public static ProductCollection GetList()
        {
            return GetList(new ProductCriteria());
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static ProductCollection GetList(ProductCriteria productCriteria)
        {
            return ProductDB.GetList(productCriteria);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static Product GetItem(int id)
        {
            return ProductDB.GetItem(id);
        }

        /// <summary>
        /// Returns the saved id; ProductDB.Save throws for an invalid product.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update, true)]
        public static int Save(Product myProduct)
        {
            using (TransactionScope mScope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The update audit reads the stored row, so it runs before the save overwrites it.
                if (myProduct.mId != 0) AuditUpdate(myProduct);

                int insertedId = ProductDB.Save(myProduct);

                if (myProduct.mId == 0) AuditSave(myProduct, insertedId, AuditAction.Insert);

                myProduct.mId = insertedId;

                mScope.Complete();

                return insertedId;
            }
        }

        /// <summary>
        /// Returns the id of the deleted product, or 0 when nothing was deleted.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete, true)]
        public static int Delete(Product myProduct)
        {
            if (ProductDB.Delete(myProduct.mId))
            {
                AuditSave(myProduct, myProduct.mId, AuditAction.Delete);
                return myProduct.mId;
            }
            else
                return 0;
        }

        #endregion Methods

        #region Audit
        private static void AuditSave(Product myProduct, int id, AuditAction action)
        {
            AuditDB.Save(new Audit { mUserId = myProduct.mUserId, mTableId = (int)Tables.syBa_Product, mRowId = id, mActionId = (int)action });
        }

        private static void AuditUpdate(Product myProduct)
        {
            Product oldData = GetItem(myProduct.mId);

            AuditCollection mAuditCollection = Vellaza.Solrenex.Audit.ProductAudit.Audit(myProduct, oldData);

            if (mAuditCollection != null)
            {
                foreach (Audit modifiedProduct in mAuditCollection)
                {
                    AuditDB.Save(modifiedProduct);
                }
            }
        }
        #endregion
    }
}
