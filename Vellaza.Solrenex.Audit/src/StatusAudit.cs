using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	/// <summary>
	/// Builds update-history entries for a status record by comparing the new copy with the stored
	/// one.
	/// </summary>
	public class StatusAudit
	{

        #region "Methods"
        /// <summary>
        /// One entry is produced per differing field, in the order code, name, post. An unchanged
        /// record yields an empty collection. Both arguments must be non-null.
        /// </summary>
        public static AuditCollection Audit(Status meter,Status meterOld)
		{

			AuditCollection AuditData = new AuditCollection();
			Audit meterAudit = new Audit();
			if(meter.mCode != meterOld.mCode)
			{
				meterAudit = new Audit();
				LoadCommonData(ref meterAudit,meter);
				meterAudit.mField = "code";
				meterAudit.mOldValue = meterOld.mCode.ToString();
				meterAudit.mNewValue = meter.mCode.ToString();
				AuditData.Add(meterAudit);
			}
			if(meter.mName != meterOld.mName)
			{
				meterAudit = new Audit();
				LoadCommonData(ref meterAudit,meter);
				meterAudit.mField = "name";
				meterAudit.mOldValue = meterOld.mName.ToString();
				meterAudit.mNewValue = meter.mName.ToString();
				AuditData.Add(meterAudit);
			}
			if(meter.mPost != meterOld.mPost)
			{
				meterAudit = new Audit();
				LoadCommonData(ref meterAudit,meter);
				meterAudit.mField = "post";
				meterAudit.mOldValue = meterOld.mPost.ToString();
				meterAudit.mNewValue = meter.mPost.ToString();
				AuditData.Add(meterAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Shared data for every status entry. The table id is fixed per class, so entries for one
		/// row are grouped under it.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, Status meter)
		{
			audit.mUserId = meter.mUserId;
			audit.mUserFullName = meter.mUserFullName;
			audit.mTableId = (int)Tables.syBa_Status;
			audit.mRowId =  meter.mId;
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
