/*
 * Compares a status row with its earlier copy and returns one audit entry for each of code, name
 * and post that differs, in that order. Each entry takes its user, table and row id from the
 * current row through LoadCommonData and is marked as an update.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	public class StatusAudit
	{

        #region "Methods"
        public static AuditCollection Audit(Status status,Status statusOld)
		{

			AuditCollection AuditData = new AuditCollection();
			Audit statusAudit = new Audit();
			// If code and post both change, the result holds two entries, code then post; if
			// nothing changed, it is empty.
			if(status.mCode != statusOld.mCode)
			{
				statusAudit = new Audit();
				LoadCommonData(ref statusAudit,status);
				statusAudit.mField = "code";
				statusAudit.mOldValue = statusOld.mCode.ToString();
				statusAudit.mNewValue = status.mCode.ToString();
				AuditData.Add(statusAudit);
			}
			if(status.mName != statusOld.mName)
			{
				statusAudit = new Audit();
				LoadCommonData(ref statusAudit,status);
				statusAudit.mField = "name";
				statusAudit.mOldValue = statusOld.mName.ToString();
				statusAudit.mNewValue = status.mName.ToString();
				AuditData.Add(statusAudit);
			}
			if(status.mPost != statusOld.mPost)
			{
				statusAudit = new Audit();
				LoadCommonData(ref statusAudit,status);
				statusAudit.mField = "post";
				statusAudit.mOldValue = statusOld.mPost.ToString();
				statusAudit.mNewValue = status.mPost.ToString();
				AuditData.Add(statusAudit);
			}
			return AuditData; 
		}
		
		private static void LoadCommonData(ref Audit audit, Status status)
		{
			audit.mUserId = status.mUserId;
			audit.mUserFullName = status.mUserFullName;
			audit.mTableId = (int)Tables.syBa_Status;
			audit.mRowId =  status.mId;
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
