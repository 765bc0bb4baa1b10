namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProjectPhaseAudit
    /// </summary>
    public class ProjectPhaseAudit
    {
        /// <summary>
        /// Builds one audit entry for each changed project phase field. It checks the same fields
        /// as the project audit but uses its own table number.
        /// </summary>
        public static AuditCollection Audit(ProjectPhase project, ProjectPhase projectOld)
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
                // ToString on both values requires that neither is null when they differ.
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

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// Table 90 identifies phases. Copying this class for another entity without changing the
        /// number would file that entity's history here.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProjectPhase project)
        {
            audit.mUserId = project.mUserId;
            audit.mUserFullName = project.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ProjectPhase;
            audit.mRowId = project.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
