/*
 * Compares a project description with its earlier copy and returns an update audit entry for each
 * changed field among code, name, remarks, post and project phase id, in that order. Each entry is
 * a new Audit that LoadCommonData stamps with the new copy's user, full name and row id, plus the
 * description table and the Update action. Audit then records the field name and the old and new
 * values as text. With no differences the collection is empty; with all five changed it holds five
 * entries.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProjectDescriptionAudit
    /// </summary>
    public class ProjectDescriptionAudit
    {
        /// <summary>
        /// Both copies must be non-null, because the first comparison dereferences each.
        /// </summary>
        public static AuditCollection Audit(ProjectDescription projectdescription, ProjectDescription projectdescriptionOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            if (projectdescription.mCode != projectdescriptionOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectdescription);
                audit.mField = "code";
                audit.mOldValue = projectdescriptionOld.mCode.ToString();
                audit.mNewValue = projectdescription.mCode.ToString();
                audits.Add(audit);
            }

            if (projectdescription.mName != projectdescriptionOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectdescription);
                audit.mField = "name";
                audit.mOldValue = projectdescriptionOld.mName.ToString();
                audit.mNewValue = projectdescription.mName.ToString();
                audits.Add(audit);
            }

            if (projectdescription.mRemarks != projectdescriptionOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectdescription);
                audit.mField = "remarks";
                audit.mOldValue = projectdescriptionOld.mRemarks.ToString();
                audit.mNewValue = projectdescription.mRemarks.ToString();
                audits.Add(audit);
            }

            if (projectdescription.mPost != projectdescriptionOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectdescription);
                audit.mField = "post";
                audit.mOldValue = projectdescriptionOld.mPost.ToString();
                audit.mNewValue = projectdescription.mPost.ToString();
                audits.Add(audit);
            }

            // This check runs last, so when every field changes the phase entry is the fifth item;
            // the value is logged as text under "project_phase_id".
            if (projectdescription.mProjectPhaseId != projectdescriptionOld.mProjectPhaseId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, projectdescription);
                audit.mField = "project_phase_id";
                audit.mOldValue = projectdescriptionOld.mProjectPhaseId.ToString();
                audit.mNewValue = projectdescription.mProjectPhaseId.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// Stamping is the same as in the other audit builders here, differing only in the table id
        /// taken from the Tables value cast to int.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProjectDescription projectdescription)
        {
            audit.mUserId = projectdescription.mUserId;
            audit.mUserFullName = projectdescription.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProjectDescription;
            audit.mRowId = projectdescription.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
