using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	/// <summary>
	/// Builds update-history entries for one criterion of a supplier category by comparing the new
	/// copy with the stored one.
	/// </summary>
	public class SupplierCategoryDetailAudit
	{

        #region "Methods"
        /// <summary>
        /// One entry is produced per differing field. No differences give an empty collection. Both
        /// arguments must be non-null.
        /// </summary>
        public static AuditCollection Audit(SupplierCategoryDetail meter,SupplierCategoryDetail meterOld)
		{

			AuditCollection AuditData = new AuditCollection();
			Audit meterAudit = new Audit();
			// Moving a criterion to another category is logged against the criterion's own row,
			// not against either category.
			if(meter.mSupplierCategoryId != meterOld.mSupplierCategoryId)
			{
				meterAudit = new Audit();
				LoadCommonData(ref meterAudit,meter);
				meterAudit.mField = "supplier_category_id";
				meterAudit.mOldValue = meterOld.mSupplierCategoryId.ToString();
				meterAudit.mNewValue = meter.mSupplierCategoryId.ToString();
				AuditData.Add(meterAudit);
			}
			if(meter.mCriteriaName != meterOld.mCriteriaName)
			{
				meterAudit = new Audit();
				LoadCommonData(ref meterAudit,meter);
				meterAudit.mField = "criteria_name";
				meterAudit.mOldValue = meterOld.mCriteriaName.ToString();
				meterAudit.mNewValue = meter.mCriteriaName.ToString();
				AuditData.Add(meterAudit);
			}
			if(meter.mCriteriaPercent != meterOld.mCriteriaPercent)
			{
				meterAudit = new Audit();
				LoadCommonData(ref meterAudit,meter);
				meterAudit.mField = "criteria_percent";
				meterAudit.mOldValue = meterOld.mCriteriaPercent.ToString();
				meterAudit.mNewValue = meter.mCriteriaPercent.ToString();
				AuditData.Add(meterAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Shared data for every criterion entry. The action is always update.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, SupplierCategoryDetail meter)
		{
			audit.mUserId = meter.mUserId;
			audit.mUserFullName = meter.mUserFullName;
			audit.mTableId = (int)Tables.syBa_SupplierCategoryDetail;
			audit.mRowId =  meter.mId;
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
