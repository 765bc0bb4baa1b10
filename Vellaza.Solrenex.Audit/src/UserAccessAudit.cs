/*
 * Turns an edit of a user-access row into field-level audit records by comparing the new record
 * with the old one, property by property. Audit checks twelve properties in a fixed order. For
 * each one that differs, it creates an Audit, lets LoadCommonData stamp it with the row's
 * identity, then adds the column label and both values rendered with ToString. LoadCommonData
 * reads only the new record, so identity data always comes from the post-edit state.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class UserAccessAudit
    {
        /// <summary>
        /// Returns one entry per changed property, in the order of the checks below, and an empty
        /// collection when nothing differs. For example, if only mSelect and mPrint changed, the
        /// result holds two entries, "select" then "print". Both arguments are dereferenced without
        /// checks, so a null record throws. Nothing is saved here; the caller receives the
        /// collection.
        /// </summary>
        public static AuditCollection Audit(UserAccess useraccess, UserAccess useraccessOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // LoadCommonData copies mUserId from the new record. So the entry for a user_id change
            // carries the new user id as its own mUserId, not the old one.
            if (useraccess.mUserId != useraccessOld.mUserId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "user_id";
                audit.mOldValue = useraccessOld.mUserId.ToString();
                audit.mNewValue = useraccess.mUserId.ToString();
                audits.Add(audit);
            }

            if (useraccess.mModuleId != useraccessOld.mModuleId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "module_id";
                audit.mOldValue = useraccessOld.mModuleId.ToString();
                audit.mNewValue = useraccess.mModuleId.ToString();
                audits.Add(audit);
            }

            if (useraccess.mSelect != useraccessOld.mSelect)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "select";
                audit.mOldValue = useraccessOld.mSelect.ToString();
                audit.mNewValue = useraccess.mSelect.ToString();
                audits.Add(audit);
            }

            // The permission checks select, insert, update, delete and print each yield their own
            // entry. Toggling three permissions in one edit therefore produces three records that
            // share the same row id.
            if (useraccess.mInsert != useraccessOld.mInsert)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "insert";
                audit.mOldValue = useraccessOld.mInsert.ToString();
                audit.mNewValue = useraccess.mInsert.ToString();
                audits.Add(audit);
            }

            if (useraccess.mUpdate != useraccessOld.mUpdate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "update";
                audit.mOldValue = useraccessOld.mUpdate.ToString();
                audit.mNewValue = useraccess.mUpdate.ToString();
                audits.Add(audit);
            }

            if (useraccess.mDelete != useraccessOld.mDelete)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "delete";
                audit.mOldValue = useraccessOld.mDelete.ToString();
                audit.mNewValue = useraccess.mDelete.ToString();
                audits.Add(audit);
            }

            if (useraccess.mPrint != useraccessOld.mPrint)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "print";
                audit.mOldValue = useraccessOld.mPrint.ToString();
                audit.mNewValue = useraccess.mPrint.ToString();
                audits.Add(audit);
            }

            // The five flag checks from here to the end repeat the same pattern, and their entries
            // are added after any permission entries.
            if (useraccess.mIsApproved != useraccessOld.mIsApproved)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_approved";
                audit.mOldValue = useraccessOld.mIsApproved.ToString();
                audit.mNewValue = useraccess.mIsApproved.ToString();
                audits.Add(audit);
            }

            if (useraccess.mIsChecked != useraccessOld.mIsChecked)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_checked";
                audit.mOldValue = useraccessOld.mIsChecked.ToString();
                audit.mNewValue = useraccess.mIsChecked.ToString();
                audits.Add(audit);
            }

            if (useraccess.mIsNoted != useraccessOld.mIsNoted)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_noted";
                audit.mOldValue = useraccessOld.mIsNoted.ToString();
                audit.mNewValue = useraccess.mIsNoted.ToString();
                audits.Add(audit);
            }

            if (useraccess.mIsPrepared != useraccessOld.mIsPrepared)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_prepared";
                audit.mOldValue = useraccessOld.mIsPrepared.ToString();
                audit.mNewValue = useraccess.mIsPrepared.ToString();
                audits.Add(audit);
            }

            if (useraccess.mIsReceived != useraccessOld.mIsReceived)
            {
                audit = new Audit();
                LoadCommonData(ref audit, useraccess);
                audit.mField = "is_received";
                audit.mOldValue = useraccessOld.mIsReceived.ToString();
                audit.mNewValue = useraccess.mIsReceived.ToString();
                audits.Add(audit);
            }

            return audits;
        }
        /// <summary>
        /// Fills the fields shared by every entry: the user id and full name, the row id mId, the
        /// user-access table id and the Update action. Every record from this class is therefore
        /// logged as an update, whatever changed.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, UserAccess useraccess)
        {
            audit.mUserId = useraccess.mUserId;
            audit.mUserFullName = useraccess.mUserFullName;
            audit.mTableId = (int)Tables.tUserAccess;
            audit.mRowId = useraccess.mId;
            audit.mActionId = (int)Audits.Update;
        }
    }
}
