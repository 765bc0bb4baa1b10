/*
 * Produces one update audit entry for each of a project's code, name, remarks and post fields
 * whose new value differs from the old. Audit runs the checks in that fixed order. It starts each
 * entry from a new Audit filled by LoadCommonData with the project's user, row id, table and
 * action, then adds the field name and both values as strings. Nothing is written here; the
 * collection is only returned.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for ProjectAudit
    /// </summary>
    public class ProjectAudit
    {
        public static AuditCollection Audit(Project project, Project projectOld)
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

            // If either remarks value is a null reference, the ToString calls below throw, and no
            // collection is returned even for fields already compared.
            if (project.mRemarks != projectOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, project);
                audit.mField = "remarks";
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
        /// This sets only the parts shared by every entry; mField and the two values are left for
        /// Audit to fill per field.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Project project)
        {
            audit.mUserId = project.mUserId;
            audit.mUserFullName = project.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Project;
            audit.mRowId = project.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
