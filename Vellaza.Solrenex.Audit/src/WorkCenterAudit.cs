/*
 * Compares a new and an old work center record field by field and returns audit entries for
 * whichever of code, name and post differ, in that order. Identical records give an empty
 * collection. LoadCommonData fills each entry's user, full name and row id from the new record,
 * along with the work center table id and the Update action.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class WorkCenterAudit
    {
        public static AuditCollection Audit(WorkCenter workcenter, WorkCenter workcenterOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // Old and new values are stored via ToString. Changing code and name together yields
            // two entries that share the same row id and user.
            if(workcenter.mCode != workcenterOld.mCode)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workcenter);
                audit.mField = "code";
                audit.mOldValue = workcenterOld.mCode.ToString();
                audit.mNewValue = workcenter.mCode.ToString();
                audits.Add(audit);
            }

            if(workcenter.mName != workcenterOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workcenter);
                audit.mField = "name";
                audit.mOldValue = workcenterOld.mName.ToString();
                audit.mNewValue = workcenter.mName.ToString();
                audits.Add(audit);
            }

            if(workcenter.mPost != workcenterOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, workcenter);
                audit.mField = "post";
                audit.mOldValue = workcenterOld.mPost.ToString();
                audit.mNewValue = workcenter.mPost.ToString();
                audits.Add(audit);
            }

            return audits;
        }
        private static void LoadCommonData(ref Audit audit, WorkCenter workcenter)
        {
            audit.mUserId = workcenter.mUserId;
            audit.mUserFullName = workcenter.mUserFullName;
            audit.mTableId = (int)Tables.tWorkCenter;
            audit.mRowId = workcenter.mId;
            audit.mActionId = (int)Audits.Update;
        }
    }
}
