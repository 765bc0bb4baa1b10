/*
 * Produces change entries for an inventory record by comparing the new copy with the old one on
 * code, name and post. It adds one Audit per difference after LoadCommonData stamps it with the
 * user, table, row id and an update action.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class InventoryAudit
    {
        /// <summary>
        /// Example: renaming an item while keeping its code and post value gives one entry with
        /// field name and the old and new names. No differences give an empty collection.
        /// </summary>
        public static AuditCollection Audit(Inventory inventory, Inventory inventoryOld)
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



            return auditcollection;
        }

        /// <summary>
        /// Both the user and the row id are read from the new inventory object.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Inventory inventory)
        {
            audit.mUserId = inventory.mUserId;
            audit.mUserFullName = inventory.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Inventory;
            audit.mRowId = inventory.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
