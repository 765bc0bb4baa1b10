/*
 * Records which of ten members of a user access row changed between a new and an old copy. Audit
 * compares them in a fixed order. Each mismatch produces a record that LoadCommonData fills with
 * the table, row id, acting user, update action and a readable description, after which the
 * member's label and its old and new values as text are added. The returned collection keeps check
 * order and is empty if no member changed.
 */
using System;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    public class UserAccessAudit
    {
        /// <summary>
        /// Both copies must be non-null. Values pass through ToString, so each record holds their
        /// text form. Example: if only mInsert and mPrint differ, the result has two records,
        /// insert then print, sharing the same description.
        /// </summary>
        public static AuditCollection Audit(UserAccess useraccess, UserAccess useraccessOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            // Labels such as select, insert, update and delete are plain strings stored in mField.
            // They name the member that was checked, not an operation performed on the audit.
            if (useraccess.mSelect != useraccessOld.mSelect)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "select";
                audit.mOldValue = useraccessOld.mSelect.ToString();
                audit.mNewValue = useraccess.mSelect.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mInsert != useraccessOld.mInsert)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "insert";
                audit.mOldValue = useraccessOld.mInsert.ToString();
                audit.mNewValue = useraccess.mInsert.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mUpdate != useraccessOld.mUpdate)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "update";
                audit.mOldValue = useraccessOld.mUpdate.ToString();
                audit.mNewValue = useraccess.mUpdate.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mDelete != useraccessOld.mDelete)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "delete";
                audit.mOldValue = useraccessOld.mDelete.ToString();
                audit.mNewValue = useraccess.mDelete.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mPrint != useraccessOld.mPrint)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "print";
                audit.mOldValue = useraccessOld.mPrint.ToString();
                audit.mNewValue = useraccess.mPrint.ToString();
                auditCollection.Add(audit);
            }
            // The remaining five checks follow the same pattern for the is_ members. Each check is
            // independent, so any mix of them can be logged in one call.
            if (useraccess.mIsApproved != useraccessOld.mIsApproved)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_approved";
                audit.mOldValue = useraccessOld.mIsApproved.ToString();
                audit.mNewValue = useraccess.mIsApproved.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mIsChecked != useraccessOld.mIsChecked)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_checked";
                audit.mOldValue = useraccessOld.mIsChecked.ToString();
                audit.mNewValue = useraccess.mIsChecked.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mIsNoted != useraccessOld.mIsNoted)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_noted";
                audit.mOldValue = useraccessOld.mIsNoted.ToString();
                audit.mNewValue = useraccess.mIsNoted.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mIsPrepared != useraccessOld.mIsPrepared)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_prepared";
                audit.mOldValue = useraccessOld.mIsPrepared.ToString();
                audit.mNewValue = useraccess.mIsPrepared.ToString();
                auditCollection.Add(audit);
            }
            if (useraccess.mIsReceived != useraccessOld.mIsReceived)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_received";
                audit.mOldValue = useraccessOld.mIsReceived.ToString();
                audit.mNewValue = useraccess.mIsReceived.ToString();
                auditCollection.Add(audit);
            }
            

            return auditCollection;
        }
        /// <summary>
        /// Unlike the transaction audits in this group, this method also writes mDescription, so
        /// every record carries the access title and the affected user's name.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, UserAccess useraccess)
        {
            audit.mUserFullName = useraccess.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Enums.Table.UserAccess;
            audit.mRowId = useraccess.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
            // Two different name members are used here. mUserFullName above fills the record's
            // user, while mUserUserFullName goes into the description. Example: a title T and a
            // name N give "Update: T User: N".
            audit.mDescription = "Update: " + useraccess.mTitle + " User: "  + useraccess.mUserUserFullName; 
        }
    }
}
