/*
 * Compares two versions of a notification log and returns one audit entry for each changed field.
 * It checks date and time, current user id, transaction reference id, message, reference table,
 * read flag and grouping, in that order. Each entry is new and gets the acting user, the
 * notification log table id, the row id and the Update action from LoadCommonData, using the new
 * version. It then gets the field label and both values as ToString text. If nothing differs, the
 * collection is empty.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class NotificationLogsAudit
    {
        /// <summary>
        /// For example, a log that changed only its read flag yields a single entry labelled
        /// is_read, whose old and new values are the two flag values as text.
        /// </summary>
        public static AuditCollection Audit(NotificationLogs notificationlogs, NotificationLogs notificationlogsOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            if (notificationlogs.mDatetime != notificationlogsOld.mDatetime)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, notificationlogs);
                audit.mField = "datetime";
                audit.mOldValue = notificationlogsOld.mDatetime.ToString();
                audit.mNewValue = notificationlogs.mDatetime.ToString();
                auditCollection.Add(audit);
            }
            // mCurrentUserId is a field of the log being compared and is audited like any other
            // field. The user stamped on the entry comes from mUserId in LoadCommonData instead.
            if (notificationlogs.mCurrentUserId != notificationlogsOld.mCurrentUserId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, notificationlogs);
                audit.mField = "current_user_id";
                audit.mOldValue = notificationlogsOld.mCurrentUserId.ToString();
                audit.mNewValue = notificationlogs.mCurrentUserId.ToString();
                auditCollection.Add(audit);
            }
            if (notificationlogs.mTransactionRefId != notificationlogsOld.mTransactionRefId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, notificationlogs);
                audit.mField = "transaction_ref_id";
                audit.mOldValue = notificationlogsOld.mTransactionRefId.ToString();
                audit.mNewValue = notificationlogs.mTransactionRefId.ToString();
                auditCollection.Add(audit);
            }
            // The message text is compared and logged whole, so a change to any single character
            // records the full old and full new messages.
            if (notificationlogs.mNotifMsg != notificationlogsOld.mNotifMsg)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, notificationlogs);
                audit.mField = "notif_msg";
                audit.mOldValue = notificationlogsOld.mNotifMsg.ToString();
                audit.mNewValue = notificationlogs.mNotifMsg.ToString();
                auditCollection.Add(audit);
            }
            if (notificationlogs.mRefTable != notificationlogsOld.mRefTable)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, notificationlogs);
                audit.mField = "ref_table";
                audit.mOldValue = notificationlogsOld.mRefTable.ToString();
                audit.mNewValue = notificationlogs.mRefTable.ToString();
                auditCollection.Add(audit);
            }
            if (notificationlogs.mIsRead != notificationlogsOld.mIsRead)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, notificationlogs);
                audit.mField = "is_read";
                audit.mOldValue = notificationlogsOld.mIsRead.ToString();
                audit.mNewValue = notificationlogs.mIsRead.ToString();
                auditCollection.Add(audit);
            }
            if (notificationlogs.mGrouping != notificationlogsOld.mGrouping)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, notificationlogs);
                audit.mField = "grouping";
                audit.mOldValue = notificationlogsOld.mGrouping.ToString();
                audit.mNewValue = notificationlogs.mGrouping.ToString();
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Sets the parts shared by every entry of this class. The table id is fixed to the
        /// notification logs member of Tables, and the action is always Update.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, NotificationLogs notificationlogs)
        {
            audit.mUserId = notificationlogs.mUserId;
            audit.mUserFullName = notificationlogs.mUserFullName;
            audit.mTableId = (int)Tables.syBa_NotificationLogs;
            audit.mRowId = notificationlogs.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
