namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProjectDescriptionAudit
    /// </summary>
    public class ProjectDescriptionAudit
    {
        /// <summary>
        /// Builds one audit entry for each changed project description field. It adds the phase
        /// link on top of the fields that the project audit checks.
        /// </summary>
        public static AuditCollection Audit(ProjectDescription project, ProjectDescription projectOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            if (project.mCode != projectOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, project);
                audit.mField = "code";
                audit.mOldValue = projectOld.mCode.ToString();
                audit.mNewValue = project.mCode.ToString();
                audits.Add(audit);
            }

            if (project.mName != projectOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, project);
                audit.mField = "name";
                audit.mOldValue = projectOld.mName.ToString();
                audit.mNewValue = project.mName.ToString();
                audits.Add(audit);
            }

            if (project.mRemarks != projectOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, project);
                audit.mField = "remarks";
                // Each side is converted with ToString after the difference is found. A null
                // remark on either side of a change would throw before any entry is added.
                audit.mOldValue = projectOld.mRemarks.ToString();
                audit.mNewValue = project.mRemarks.ToString();
                audits.Add(audit);
            }

            if (project.mPost != projectOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, project);
                audit.mField = "post";
                audit.mOldValue = projectOld.mPost.ToString();
                audit.mNewValue = project.mPost.ToString();
                audits.Add(audit);
            }

            // The phase is recorded as its id. A move from phase 3 to phase 5 stores "3" and "5".
            if (project.mProjectPhaseId != projectOld.mProjectPhaseId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, project);
                audit.mField = "project_phase_id";
                audit.mOldValue = projectOld.mProjectPhaseId.ToString();
                audit.mNewValue = project.mProjectPhaseId.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// Table 91 marks description entries. The row id is taken from the new record, so the old
        /// record's id is never consulted.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProjectDescription project)
        {
            audit.mUserId = project.mUserId;
            audit.mUserFullName = project.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProjectDescription;
            audit.mRowId = project.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
