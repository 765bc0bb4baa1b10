/*
 * Builds update audit entries for a section by comparing its code, name and post flag with the
 * stored version. Each difference yields one entry, whose shared data is filled by LoadCommonData
 * from the updated section. The collection is empty when none of the three fields changed.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class SectionAudit
    {
        /// <summary>
        /// Neither argument may be null. For example, renaming a section and changing its code
        /// gives two entries, "code" then "name".
        /// </summary>
        public static AuditCollection Audit(Section section, Section sectionOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (section.mCode != sectionOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, section);
                audit.mField = "code";
                audit.mOldValue = sectionOld.mCode.ToString();
                audit.mNewValue = section.mCode.ToString();
                auditCollection.Add(audit);
            }
            if (section.mName != sectionOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, section);
                audit.mField = "name";
                audit.mOldValue = sectionOld.mName.ToString();
                audit.mNewValue = section.mName.ToString();
                auditCollection.Add(audit);
            }
            if (section.mPost != sectionOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, section);
                audit.mField = "post";
                audit.mOldValue = sectionOld.mPost.ToString();
                audit.mNewValue = section.mPost.ToString();
                auditCollection.Add(audit);
            }

            return auditCollection;
        }
        /// <summary>
        /// Sets the user and row from the updated section, sets the fixed section table id and
        /// marks the entry as an update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Section section)
        {
            audit.mUserId = section.mUserId;
            audit.mUserFullName = section.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Section;
            audit.mRowId = section.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
