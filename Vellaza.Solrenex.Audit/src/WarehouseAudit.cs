/*
 * Compares a new and an old warehouse record and returns one audit entry for each of code, name
 * and post that differs, in that order, or an empty collection when none do. Each entry's user,
 * full name and row id come from the new record via LoadCommonData, along with the warehouse table
 * id and the Update action. Old and new values are stored as ToString text.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class WarehouseAudit
    {
        public static AuditCollection Audit(Warehouse warehouse, Warehouse warehouseOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            if(warehouse.mCode != warehouseOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, warehouse);
                audit.mField = "code";
                audit.mOldValue = warehouseOld.mCode.ToString();
                audit.mNewValue = warehouse.mCode.ToString();
                audits.Add(audit);
            }

            if(warehouse.mName != warehouseOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, warehouse);
                audit.mField = "name";
                audit.mOldValue = warehouseOld.mName.ToString();
                audit.mNewValue = warehouse.mName.ToString();
                audits.Add(audit);
            }

            // A change to post alone, for example, yields exactly one entry with mField "post".
            if(warehouse.mPost != warehouseOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, warehouse);
                audit.mField = "post";
                audit.mOldValue = warehouseOld.mPost.ToString();
                audit.mNewValue = warehouse.mPost.ToString();
                audits.Add(audit);
            }

            return audits;
        }
        private static void LoadCommonData(ref Audit audit, Warehouse warehouse)
        {
            audit.mUserId = warehouse.mUserId;
            audit.mUserFullName = warehouse.mUserFullName;
            audit.mTableId = (int)Tables.tWarehouse;
            audit.mRowId = warehouse.mId;
            audit.mActionId = (int)Audits.Update;
        }
    }
}
