/*
 * Compares an old and a new division and returns one Audit entry for each of code, name and post
 * whose value differs. LoadCommonData stamps each entry with the editing user, the division table
 * id, the row id and an update action.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class DivisionAudit
    {
        /// <summary>
        /// The returned collection keeps the check order of code, name, post. A division saved
        /// unchanged yields an empty collection, and both arguments must be non-null.
        /// </summary>
        public static AuditCollection Audit(Division division, Division divisionOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (division.mCode != divisionOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, division);
                audit.mField = "code";
                audit.mOldValue = divisionOld.mCode.ToString();
                audit.mNewValue = division.mCode.ToString();
                auditcollection.Add(audit);
            }

            if (division.mName != divisionOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, division);
                audit.mField = "name";
                audit.mOldValue = divisionOld.mName.ToString();
                audit.mNewValue = division.mName.ToString();
                auditcollection.Add(audit);
            }

            if (division.mPost != divisionOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, division);
                audit.mField = "post";
                audit.mOldValue = divisionOld.mPost.ToString();
                audit.mNewValue = division.mPost.ToString();
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// Row identity and user come from the new copy; the old copy supplies only the old values.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Division division)
        {
            audit.mUserId = division.mUserId;
            audit.mUserFullName = division.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Division;
            audit.mRowId = division.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
