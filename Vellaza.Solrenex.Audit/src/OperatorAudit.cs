/*
 * Compares a new and an old operator and returns an audit entry for each of code, name and post
 * that differs, in that order. When none differ, it returns an empty collection. LoadCommonData
 * stamps each entry with the new operator's user and row id, the operator table id and the Update
 * action, and the values are stored as ToString text.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    /// <summary>
    /// Records changes to an operator's code, name and post state.
    /// </summary>
    public class OperatorAudit
    {
        /// <summary>
        /// Both operators must be non-null. If, say, only the name changed, the result holds one
        /// entry labelled name, with the old and new names.
        /// </summary>
        public static AuditCollection Audit(Operator myOperator, Operator myOperatorOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            if (myOperator.mCode != myOperatorOld.mCode)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, myOperator);
                audit.mField = "code";
                audit.mOldValue = myOperatorOld.mCode.ToString();
                audit.mNewValue = myOperator.mCode.ToString();
                auditCollection.Add(audit);
            }
            if (myOperator.mName != myOperatorOld.mName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, myOperator);
                audit.mField = "name";
                audit.mOldValue = myOperatorOld.mName.ToString();
                audit.mNewValue = myOperator.mName.ToString();
                auditCollection.Add(audit);
            }
            if (myOperator.mPost != myOperatorOld.mPost)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, myOperator);
                audit.mField = "post";
                audit.mOldValue = myOperatorOld.mPost.ToString();
                audit.mNewValue = myOperator.mPost.ToString();
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Uses the operator passed in, which Audit always gives as the new one, so the row id and
        /// user describe the current record.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, Operator myOperator)
        {
            audit.mUserId = myOperator.mUserId;
            audit.mUserFullName = myOperator.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Operator;
            audit.mRowId = myOperator.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
