/*
 * Builds the update audit trail for a product type by comparing its new and old copies. Audit
 * checks code, name, category id and post in that order. For each difference it creates an entry
 * whose shared data comes from LoadCommonData and whose field name and before-and-after text are
 * set inline. The result keeps that check order and is empty when the copies match.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProductTypeAudit
    /// </summary>
    public class ProductTypeAudit
    {
        public static AuditCollection Audit(ProductType productType, ProductType productTypeOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            if (productType.mCode != productTypeOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productType);
                audit.mField = "code";
                audit.mOldValue = productTypeOld.mCode.ToString();
                audit.mNewValue = productType.mCode.ToString();
                audits.Add(audit);
            }

            if (productType.mName != productTypeOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productType);
                audit.mField = "name";
                audit.mOldValue = productTypeOld.mName.ToString();
                audit.mNewValue = productType.mName.ToString();
                audits.Add(audit);
            }

            // Category id is logged under "category_id", the snake-case name used like the other
            // field names, so a change from 2 to 5 gives old "2" and new "5".
            if (productType.mCategoryId != productTypeOld.mCategoryId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productType);
                audit.mField = "category_id";
                audit.mOldValue = productTypeOld.mCategoryId.ToString();
                audit.mNewValue = productType.mCategoryId.ToString();
                audits.Add(audit);
            }

            if (productType.mPost != productTypeOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productType);
                audit.mField = "post";
                audit.mOldValue = productTypeOld.mPost.ToString();
                audit.mNewValue = productType.mPost.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// Row id and user come from the new copy, so every entry points at the row being saved and
        /// the user recorded on it.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProductType productType)
        {
            audit.mUserId = productType.mUserId;
            audit.mUserFullName = productType.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProductType;
            audit.mRowId = productType.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
