/*
 * Compares an edited inventory category with its prior copy across five fields and collects one
 * Audit entry per field that changed. Each entry starts new and receives the user, table, row and
 * update action from LoadCommonData. It then gets the column name and both values as text. Fields
 * that match add nothing.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Audits an inventory category.
    /// </summary>
    public class InventoryCategoryAudit
    {
        /// <summary>
        /// The checks run code, name, post, item category id, then the inventoriable flag, and
        /// entries follow that order. Example: if only an integer item category id moves from 3 to
        /// 7, the result has one entry, item_category_id, with old value 3 and new value 7. Both
        /// arguments must be non-null.
        /// </summary>
        public static AuditCollection Audit(InventoryCategory inventorycategory, InventoryCategory inventorycategoryOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            // Every branch overwrites this before use, so a change never reuses a record filled
            // for an earlier field.
            Audit audit = new Audit();

            if (inventorycategory.mCode != inventorycategoryOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventorycategory);
                audit.mField = "code";
                audit.mOldValue = inventorycategoryOld.mCode.ToString();
                audit.mNewValue = inventorycategory.mCode.ToString();
                auditcollection.Add(audit);
            }

            if (inventorycategory.mName != inventorycategoryOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventorycategory);
                audit.mField = "name";
                audit.mOldValue = inventorycategoryOld.mName.ToString();
                audit.mNewValue = inventorycategory.mName.ToString();
                auditcollection.Add(audit);
            }

            if (inventorycategory.mPost != inventorycategoryOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventorycategory);
                audit.mField = "post";
                audit.mOldValue = inventorycategoryOld.mPost.ToString();
                audit.mNewValue = inventorycategory.mPost.ToString();
                auditcollection.Add(audit);
            }

            if (inventorycategory.mItemCategoryId != inventorycategoryOld.mItemCategoryId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventorycategory);
                audit.mField = "item_category_id";
                audit.mOldValue = inventorycategoryOld.mItemCategoryId.ToString();
                audit.mNewValue = inventorycategory.mItemCategoryId.ToString();
                auditcollection.Add(audit);
            }

            if (inventorycategory.mIsInventoriable != inventorycategoryOld.mIsInventoriable)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventorycategory);
                audit.mField = "is_inventoriable";
                audit.mOldValue = inventorycategoryOld.mIsInventoriable.ToString();
                audit.mNewValue = inventorycategory.mIsInventoriable.ToString();
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// Row identity and user come from the new category, and the action is always update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, InventoryCategory inventorycategory)
        {
            audit.mUserId = inventorycategory.mUserId;
            audit.mUserFullName = inventorycategory.mUserFullName;
            audit.mTableId = (int)Tables.syBa_InventoryCategory;
            audit.mRowId = inventorycategory.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
