/*
 * Records which fields of a product category changed between a new and an old copy, with one
 * update audit entry per changed field. Audit walks code, name, post and inventory category id in
 * that order, so the entries come out in that order. LoadCommonData fills the shared part of each
 * entry from the new copy before the field name and the old and new text values are set. Equal
 * copies give an empty collection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProductCategoryAudit
    /// </summary>
    public class ProductCategoryAudit
    {
        /// <summary>
        /// Both arguments must be non-null since every field is read from each. The method only
        /// builds the entries and returns them; nothing here stores them.
        /// </summary>
        public static AuditCollection Audit(ProductCategory productCategory, ProductCategory productCategoryOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            if (productCategory.mCode != productCategoryOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productCategory);
                audit.mField = "code";
                audit.mOldValue = productCategoryOld.mCode.ToString();
                audit.mNewValue = productCategory.mCode.ToString();
                audits.Add(audit);
            }

            if (productCategory.mName != productCategoryOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productCategory);
                audit.mField = "name";
                audit.mOldValue = productCategoryOld.mName.ToString();
                audit.mNewValue = productCategory.mName.ToString();
                audits.Add(audit);
            }

            if (productCategory.mPost != productCategoryOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productCategory);
                audit.mField = "post";
                audit.mOldValue = productCategoryOld.mPost.ToString();
                audit.mNewValue = productCategory.mPost.ToString();
                audits.Add(audit);
            }

            // The id is compared and logged as its ToString text, so a change from 3 to 7 is
            // stored as old "3" and new "7" under "inventory_category_id".
            if (productCategory.mInventoryCategoryId != productCategoryOld.mInventoryCategoryId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productCategory);
                audit.mField = "inventory_category_id";
                audit.mOldValue = productCategoryOld.mInventoryCategoryId.ToString();
                audit.mNewValue = productCategory.mInventoryCategoryId.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        private static void LoadCommonData(ref Audit audit, ProductCategory productCategory)
        {
            audit.mUserId = productCategory.mUserId;
            audit.mUserFullName = productCategory.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProductCategory;
            audit.mRowId = productCategory.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
