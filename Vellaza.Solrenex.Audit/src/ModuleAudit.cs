/*
 * Builds audit entries for a module by comparing its new and old versions on five fields: module
 * id, title, item key, group key and sub group. It adds one Update entry for each field that
 * differs, in that order. LoadCommonData stamps each entry with the new module's user and row id
 * and the module table id. The field label and the old and new values are then set as text. An
 * unchanged module yields an empty collection.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class ModuleAudit
    {
        public static AuditCollection Audit(Module module, Module moduleOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            // The module id is audited here as an ordinary field. It is separate from mId, which
            // LoadCommonData uses as the row id.
            if (module.mModuleId != moduleOld.mModuleId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, module);
                audit.mField = "module_id";
                audit.mOldValue = moduleOld.mModuleId.ToString();
                audit.mNewValue = module.mModuleId.ToString();
                auditCollection.Add(audit);
            }
            if (module.mTitle != moduleOld.mTitle)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, module);
                audit.mField = "title";
                audit.mOldValue = moduleOld.mTitle.ToString();
                audit.mNewValue = module.mTitle.ToString();
                auditCollection.Add(audit);
            }
            if (module.mItemKey != moduleOld.mItemKey)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, module);
                audit.mField = "item_key";
                audit.mOldValue = moduleOld.mItemKey.ToString();
                audit.mNewValue = module.mItemKey.ToString();
                auditCollection.Add(audit);
            }
            if (module.mGroupKey != moduleOld.mGroupKey)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, module);
                audit.mField = "group_key";
                audit.mOldValue = moduleOld.mGroupKey.ToString();
                audit.mNewValue = module.mGroupKey.ToString();
                auditCollection.Add(audit);
            }
            if (module.mSubGroup != moduleOld.mSubGroup)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, module);
                audit.mField = "sub_group";
                audit.mOldValue = moduleOld.mSubGroup.ToString();
                audit.mNewValue = module.mSubGroup.ToString();
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Called on each fresh entry before its field and values are set. The shared parts come
        /// only from the module passed in, which Audit always gives as the new one.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, Module module)
        {
            audit.mUserId = module.mUserId;
            audit.mUserFullName = module.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Module;
            audit.mRowId = module.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
