/*
 * Builds audit entries for a product grouping by comparing new and old versions on code, name,
 * category id and post. It adds one entry for each differing field, in that order, and unchanged
 * input gives an empty collection. Each entry is a fresh object stamped by LoadCommonData with the
 * product grouping table id and with the user, row id and Update action taken from the new
 * grouping. It then gets the field label and the old and new values as text.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class ProductGroupingAudit
    {
        public static AuditCollection Audit(ProductGrouping productgrouping, ProductGrouping productgroupingOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            if (productgrouping.mCode != productgroupingOld.mCode)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, productgrouping);
                audit.mField = "code";
                audit.mOldValue = productgroupingOld.mCode.ToString();
                audit.mNewValue = productgrouping.mCode.ToString();
                auditCollection.Add(audit);
            }
            if (productgrouping.mName != productgroupingOld.mName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, productgrouping);
                audit.mField = "name";
                audit.mOldValue = productgroupingOld.mName.ToString();
                audit.mNewValue = productgrouping.mName.ToString();
                auditCollection.Add(audit);
            }
            // The category id is logged as its ToString text, so the entry holds the id itself
            // rather than any category name.
            if (productgrouping.mCategoryId != productgroupingOld.mCategoryId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, productgrouping);
                audit.mField = "category_id";
                audit.mOldValue = productgroupingOld.mCategoryId.ToString();
                audit.mNewValue = productgrouping.mCategoryId.ToString();
                auditCollection.Add(audit);
            }
            if (productgrouping.mPost != productgroupingOld.mPost)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, productgrouping);
                audit.mField = "post";
                audit.mOldValue = productgroupingOld.mPost.ToString();
                audit.mNewValue = productgrouping.mPost.ToString();
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Shared stamping for this class. It reads only the new grouping, so the row id and user
        /// are those of the current record.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, ProductGrouping productgrouping)
        {
            audit.mUserId = productgrouping.mUserId;
            audit.mUserFullName = productgrouping.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProductGrouping;
            audit.mRowId = productgrouping.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
