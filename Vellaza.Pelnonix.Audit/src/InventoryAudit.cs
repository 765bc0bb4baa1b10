/*
 * Compares an edited Inventory with its earlier copy and returns up to two audit records, one if
 * the name changed and one if the remarks changed, with name first. LoadCommonData stamps each
 * record with the user, the inventory table, the row id and the Update action.
 */
using Vellaza.Pelnonix.BusinessEntities;
using AuditRecord = Vellaza.Pelnonix.BusinessEntities.Audit;

namespace Vellaza.Pelnonix.Audit
{
    public class InventoryAudit
    {
        /// <summary>
        /// Example: if only mRemarks differs, the result holds a single remarks record; if neither
        /// field differs, it is empty.
        /// </summary>
        public static AuditCollection Audit(Inventory inventory, Inventory inventoryOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            AuditRecord audit = new AuditRecord();

            if (inventory.mName != inventoryOld.mName)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, inventory);
                audit.mField = "name";
                audit.mOldValue = inventoryOld.mName.ToString();
                audit.mNewValue = inventory.mName.ToString();
                auditcollection.Add(audit);
            }
            if (inventory.mRemarks != inventoryOld.mRemarks)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, inventory);
                audit.mField = "remarks";
                audit.mOldValue = inventoryOld.mRemarks.ToString();
                audit.mNewValue = inventory.mRemarks.ToString();
                auditcollection.Add(audit);
            }
            return auditcollection;
        }

        private static void LoadCommonData(ref AuditRecord audit, Inventory inventory)
        {
            audit.mUserFullName = inventory.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaBi_Inventory;
            audit.mRowId = inventory.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
