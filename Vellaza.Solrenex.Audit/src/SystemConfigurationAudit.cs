/*
 * Compares a system configuration record against its earlier state and turns each differing field
 * into an audit entry. Audit checks three fields in a fixed order: meta_field, then meta_value,
 * then is_used. For each mismatch it builds a record that gets its shared data from LoadCommonData
 * and stores the string forms of the old and new values. When nothing changed, the collection it
 * returns is empty.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    /// <summary>
    /// Audit confodurationas SystemConfigurationAudit
    /// </summary>
    public class SystemConfigurationAudit
    {
        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// Gets SystemConfigurationAudit comparison between systemconfiguration and systemconfigurationOld
        /// </summary>
        /// <param name="systemconfiguration">systemconfiguration to check</param> 
        /// <param name="systemconfigurationOld">systemconfigurationOld to check</param>
        /// <returns>AuditCollection collection for SystemConfigurationAudit for comparison of systemconfiguration and systemconfigurationOld</returns>
        public static AuditCollection Audit(SystemConfiguration systemconfiguration, SystemConfiguration systemconfigurationOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();
            // Each check is independent, so changes to several fields yield several entries; for
            // example, if only meta_value and is_used differ, the collection holds two entries in
            // that order.
            if (systemconfiguration.mMetaField != systemconfigurationOld.mMetaField)
            {
                // A fresh record for each changed field keeps every entry's field name and values
                // apart.
                audit = new Audit();
                SystemConfigurationAudit.LoadCommonData(ref audit, systemconfiguration);
                audit.mField = "meta_field";
                audit.mOldValue = systemconfigurationOld.mMetaField.ToString();
                audit.mNewValue = systemconfiguration.mMetaField.ToString();
                auditCollection.Add(audit);
            }

            if (systemconfiguration.mMetaValue != systemconfigurationOld.mMetaValue)
            {
                audit = new Audit();
                SystemConfigurationAudit.LoadCommonData(ref audit, systemconfiguration);
                audit.mField = "meta_value";
                audit.mOldValue = systemconfigurationOld.mMetaValue.ToString();
                audit.mNewValue = systemconfiguration.mMetaValue.ToString();
                auditCollection.Add(audit);
            }

            if (systemconfiguration.mIsUsed != systemconfigurationOld.mIsUsed)
            {
                audit = new Audit();
                SystemConfigurationAudit.LoadCommonData(ref audit, systemconfiguration);
                audit.mField = "is_used";
                audit.mOldValue = systemconfigurationOld.mIsUsed.ToString();
                audit.mNewValue = systemconfiguration.mIsUsed.ToString();
                auditCollection.Add(audit);
            }

            // Entries come back in check order, and an unchanged configuration gives an empty
            // collection rather than null.
            return auditCollection;
        }

        #endregion Methods 

        #region Helpers (1) 

        /// <summary>
        /// Load common audit
        /// </summary>
        /// <param name="audit">audit to check</param> 
        /// <param name="systemconfiguration">systemconfiguration to check</param>
        private static void LoadCommonData(ref Audit audit, SystemConfiguration systemconfiguration)
        {
            // User and row identity are taken from the new entity, not the old one, so each entry
            // carries the user and id set on the current state.
            audit.mUserId = systemconfiguration.mUserId;
            audit.mUserFullName = systemconfiguration.mUserFullName;
            // The table id is fixed to the system configuration table and the action is always
            // Update, whichever field changed.
            audit.mTableId = (int)Tables.syBa_SystemConfiguration;
            audit.mRowId = systemconfiguration.mId;
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion Helpers 
    }
}
