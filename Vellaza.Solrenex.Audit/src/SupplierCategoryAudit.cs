using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	/// <summary>
	/// Builds update-history entries for a supplier category by comparing the new copy with the
	/// stored one.
	/// </summary>
	public class SupplierCategoryAudit
	{

        #region "Methods"
        /// <summary>
        /// One entry is produced per differing field, in the order code, name, passing_rate, post.
        /// An unchanged category yields an empty collection. Both arguments must be non-null.
        /// </summary>
        public static AuditCollection Audit(SupplierCategory meter,SupplierCategory meterOld)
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
			if(meter.mPassingRate != meterOld.mPassingRate)
			{
				meterAudit = new Audit();
				LoadCommonData(ref meterAudit,meter);
				meterAudit.mField = "passing_rate";
				// The passing rate is logged in its ToString form. For a decimal or double this
				// depends on the current culture, for example 75.5 or 75,5.
				meterAudit.mOldValue = meterOld.mPassingRate.ToString();
				meterAudit.mNewValue = meter.mPassingRate.ToString();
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
		/// Shared data for every category entry. The table id is fixed here and differs from the
		/// one used for the category's criteria.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, SupplierCategory meter)
		{
			audit.mUserId = meter.mUserId;
			audit.mUserFullName = meter.mUserFullName;
			audit.mTableId = (int)Tables.syBa_SupplierCategory;
			audit.mRowId =  meter.mId;
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
