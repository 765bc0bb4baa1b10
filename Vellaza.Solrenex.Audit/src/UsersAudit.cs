/*
 * Builds audit records for an edit of a user record by comparing the new and old versions. Only
 * the username is checked, so the result holds either one username entry or none. LoadCommonData
 * stamps each entry from the new record with the users table id and the Update action.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class UsersAudit
    {
        public static AuditCollection Audit(Users users, Users usersOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            if (users.mUsername != usersOld.mUsername)
            {
                audit = new Audit();
                LoadCommonData(ref audit, users);
                audit.mField = "username";
                audit.mOldValue = usersOld.mUsername.ToString();
                audit.mNewValue = users.mUsername.ToString();
                audits.Add(audit);
            }

            return audits;
        }
        private static void LoadCommonData(ref Audit audit, Users users)
        {
            audit.mUserId = users.mUserId;
            audit.mUserFullName = users.mUserFullName;
            audit.mTableId = (int)Tables.tUsers;
            audit.mRowId = users.mId;
            audit.mActionId = (int)Audits.Update;
        }
    }
}
