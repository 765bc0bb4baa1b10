/*
 * Turns differences between a new and an old project phase into update audit entries, one per
 * changed field. Audit compares code, name, remarks and post in that order. Each difference gets a
 * new Audit, which LoadCommonData fills with the user, row and table data of the new phase before
 * the field name and the two values' text are added. Identical phases give an empty collection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProjectPhaseAudit
    /// </summary>
    public class ProjectPhaseAudit
    {
        public static AuditCollection Audit(ProjectPhase projectphase, ProjectPhase projectphaseOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            // Each check stands alone, so several changed fields give several entries in one call.
            if (projectphase.mCode != projectphaseOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectphase);
                audit.mField = "code";
                audit.mOldValue = projectphaseOld.mCode.ToString();
                audit.mNewValue = projectphase.mCode.ToString();
                audits.Add(audit);
            }

            if (projectphase.mName != projectphaseOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectphase);
                audit.mField = "name";
                audit.mOldValue = projectphaseOld.mName.ToString();
                audit.mNewValue = projectphase.mName.ToString();
                audits.Add(audit);
            }

            // For example, remarks changed from "draft" to "final" gives an entry with field
            // "remarks", old value "draft" and new value "final".
            if (projectphase.mRemarks != projectphaseOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectphase);
                audit.mField = "remarks";
                audit.mOldValue = projectphaseOld.mRemarks.ToString();
                audit.mNewValue = projectphase.mRemarks.ToString();
                audits.Add(audit);
            }

            if (projectphase.mPost != projectphaseOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectphase);
                audit.mField = "post";
                audit.mOldValue = projectphaseOld.mPost.ToString();
                audit.mNewValue = projectphase.mPost.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// The ref parameter lets these writes reach the caller's variable whether Audit is a
        /// reference type or a value type.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProjectPhase projectphase)
        {
            audit.mUserId = projectphase.mUserId;
            audit.mUserFullName = projectphase.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProjectPhase;
            audit.mRowId = projectphase.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
