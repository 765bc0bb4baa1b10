using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    /// <summary>
    /// Records changes to an operator's code, name and post state. The parameters are Operator
    /// instances despite their names.
    /// </summary>
    public class OperatorAudit
    {
        public static AuditCollection Audit(Operator producttracking, Operator producttrackingOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            // Code and name use ToString on both copies, so neither may be null when they differ.
            if (producttracking.mCode != producttrackingOld.mCode)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "code";
                audit.mOldValue = producttrackingOld.mCode.ToString();
                audit.mNewValue = producttracking.mCode.ToString();
                auditCollection.Add(audit);
            }
            if (producttracking.mName != producttrackingOld.mName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "name";
                audit.mOldValue = producttrackingOld.mName.ToString();
                audit.mNewValue = producttracking.mName.ToString();
                auditCollection.Add(audit);
            }
            if (producttracking.mPost != producttrackingOld.mPost)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, producttracking);
                audit.mField = "post";
                audit.mOldValue = producttrackingOld.mPost.ToString();
                audit.mNewValue = producttracking.mPost.ToString();
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Operator entries use table id 0x4f and action id 0x02, with the row id from the new
        /// copy.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, Operator producttracking)
        {
            audit.mUserId = producttracking.mUserId;
            audit.mUserFullName = producttracking.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Operator;
            audit.mRowId = producttracking.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
