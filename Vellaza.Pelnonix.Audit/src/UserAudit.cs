/*
 * Builds the update records for an edited user account by comparing a new and an old User, member
 * by member. Audit checks ten members in a fixed order. For each difference it creates a record,
 * lets LoadCommonData add the table, row id, acting user, update action and a description, and
 * then sets the label and the old and new values. The password is the one member whose values are
 * masked rather than logged. The result is empty when the two copies match.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class UserAudit
    {
        /// <summary>
        /// Neither argument may be null. The name, contact, user name and remarks members are
        /// assigned directly rather than through ToString. The check_if members and module roles go
        /// through ToString.
        /// </summary>
        public static AuditCollection Audit(User user, User userOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            if (user.mFirstName != userOld.mFirstName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "first_name";
                audit.mOldValue = userOld.mFirstName;
                audit.mNewValue = user.mFirstName;
                auditCollection.Add(audit);
            }
            if (user.mMiddleName != userOld.mMiddleName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "middle_name";
                audit.mOldValue = userOld.mMiddleName;
                audit.mNewValue = user.mMiddleName;
                auditCollection.Add(audit);
            }
            if (user.mLastName != userOld.mLastName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "last_name";
                audit.mOldValue = userOld.mLastName;
                audit.mNewValue = user.mLastName;
                auditCollection.Add(audit);
            }
            if (user.mContactNum != userOld.mContactNum)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "contact_num";
                audit.mOldValue = userOld.mContactNum;
                audit.mNewValue = user.mContactNum;
                auditCollection.Add(audit);
            }
            if (user.mUserName != userOld.mUserName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "user_name";
                audit.mOldValue = userOld.mUserName;
                audit.mNewValue = user.mUserName;
                auditCollection.Add(audit);
            }
            // A password change is still recorded, but both the old and new value are set to the
            // same fixed mask. The record therefore shows only that the password changed, never
            // either value.
            if (user.mPassword != userOld.mPassword)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "password";
                audit.mOldValue = "********";
                audit.mNewValue = "********";
                auditCollection.Add(audit);
            }
            if (user.mRemarks != userOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "remarks";
                audit.mOldValue = userOld.mRemarks;
                audit.mNewValue = user.mRemarks;
                auditCollection.Add(audit);
            }
            if (user.mCheckIfAdmin != userOld.mCheckIfAdmin)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "check_if_admin";
                audit.mOldValue = userOld.mCheckIfAdmin.ToString();
                audit.mNewValue = user.mCheckIfAdmin.ToString();
                auditCollection.Add(audit);
            }
            if (user.mCheckIfSuperadmin != userOld.mCheckIfSuperadmin)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "check_if_superadmin";
                audit.mOldValue = userOld.mCheckIfSuperadmin.ToString();
                audit.mNewValue = user.mCheckIfSuperadmin.ToString();
                auditCollection.Add(audit);
            }
            // mModuleRoles is compared with its type's own !=, so that type's equality decides
            // what counts as a change. The logged values are its ToString text.
            if (user.mModuleRoles != userOld.mModuleRoles)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, user);
                audit.mField = "module_roles";
                audit.mOldValue = userOld.mModuleRoles.ToString();
                audit.mNewValue = user.mModuleRoles.ToString();
                auditCollection.Add(audit);
            }
            

            return auditCollection;
        }
        /// <summary>
        /// Besides the shared identity members, this writes a description of the form "Update: "
        /// followed by mUserUserFullName. That member is different from the mUserFullName used for
        /// the record's user.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, User user)
        {
            audit.mUserFullName = user.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Enums.Table.User;
            audit.mRowId = user.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
            audit.mDescription = "Update: " + user.mUserUserFullName;
        }
    }
}
