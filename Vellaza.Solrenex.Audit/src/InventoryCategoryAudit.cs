using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    /// <summary>
    /// Audits an inventory category. Its parameters are named inventory, but their type is
    /// InventoryCategory.
    /// </summary>
    public class InventoryCategoryAudit
    {
        /// <summary>
        /// The first argument supplies the new values, the row id and the user, and the second
        /// supplies the old values.
        /// </summary>
        public static AuditCollection Audit(InventoryCategory inventory, InventoryCategory inventoryOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (inventory.mCode != inventoryOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventory);
                audit.mField = "code";
                audit.mOldValue = inventoryOld.mCode.ToString();
                audit.mNewValue = inventory.mCode.ToString();
                auditcollection.Add(audit);
            }

            if (inventory.mName != inventoryOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventory);
                audit.mField = "name";
                audit.mOldValue = inventoryOld.mName.ToString();
                audit.mNewValue = inventory.mName.ToString();
                auditcollection.Add(audit);
            }

            if (inventory.mPost != inventoryOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventory);
                audit.mField = "post";
                audit.mOldValue = inventoryOld.mPost.ToString();
                audit.mNewValue = inventory.mPost.ToString();
                auditcollection.Add(audit);
            }

            // The item category id change is logged as the raw id, not as a name.
            if (inventory.mItemCategoryId != inventoryOld.mItemCategoryId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventory);
                audit.mField = "item_category_id";
                audit.mOldValue = inventoryOld.mItemCategoryId.ToString();
                audit.mNewValue = inventory.mItemCategoryId.ToString();
                auditcollection.Add(audit);
            }

            // The flag is stored as "True" or "False" text.
            if (inventory.mIsInventoriable != inventoryOld.mIsInventoriable)
            {
                audit = new Audit();
                LoadCommonData(ref audit, inventory);
                audit.mField = "is_inventoriable";
                audit.mOldValue = inventoryOld.mIsInventoriable.ToString();
                audit.mNewValue = inventory.mIsInventoriable.ToString();
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// Category entries use table id 69, not inventory's 33. Mixing them up would attach
        /// entries to the wrong table.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, InventoryCategory inventory)
        {
            audit.mUserId = inventory.mUserId;
            audit.mUserFullName = inventory.mUserFullName;
            audit.mTableId = (int)Tables.syBa_InventoryCategory;
            audit.mRowId = inventory.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
