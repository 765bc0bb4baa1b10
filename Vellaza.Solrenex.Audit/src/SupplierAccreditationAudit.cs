/*
 * Compares a supplier accreditation with its earlier copy and records each of eight differing
 * fields as a separate audit entry. Audit runs the checks in a fixed order, creating an Audit for
 * each mismatch. LoadCommonData stamps the entry with the current row's user, table and id, and
 * the block then adds the column name with the old and new text. Unchanged rows yield an empty
 * collection, and null arguments fail on the first field read.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	public class SupplierAccreditationAudit
	{

        #region "Methods"
        /// <summary>
        /// Argument order matters: the first object supplies the new values and the audit's user
        /// and row id, and the second supplies only the old values.
        /// </summary>
        public static AuditCollection Audit(SupplierAccreditation supplieraccreditation,SupplierAccreditation supplieraccreditationOld)
		{

			AuditCollection AuditData = new AuditCollection();
			Audit supplieraccreditationAudit = new Audit();
			// If the date is a DateTime, the parameterless ToString uses the current culture, so
			// the stored text can differ between machines with different settings.
			if(supplieraccreditation.mDate != supplieraccreditationOld.mDate)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "date";
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mDate.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mDate.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			if(supplieraccreditation.mMaterial != supplieraccreditationOld.mMaterial)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "material";
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mMaterial.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mMaterial.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			// Supplier, category, checker and approver ids are each checked on their own. Changing
			// both checker and approver gives two entries, checked_by_id before approved_by_id.
			if(supplieraccreditation.mSupplierId != supplieraccreditationOld.mSupplierId)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "supplier_id";
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mSupplierId.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mSupplierId.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			if(supplieraccreditation.mSupplierCategoryId != supplieraccreditationOld.mSupplierCategoryId)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "supplier_category_id";
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mSupplierCategoryId.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mSupplierCategoryId.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			if(supplieraccreditation.mStatus != supplieraccreditationOld.mStatus)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "status";
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mStatus.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mStatus.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			if(supplieraccreditation.mCheckedById != supplieraccreditationOld.mCheckedById)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "checked_by_id";
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mCheckedById.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mCheckedById.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			if(supplieraccreditation.mApprovedById != supplieraccreditationOld.mApprovedById)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "approved_by_id";
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mApprovedById.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mApprovedById.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			if(supplieraccreditation.mRemarks != supplieraccreditationOld.mRemarks)
			{
				supplieraccreditationAudit = new Audit();
				LoadCommonData(ref supplieraccreditationAudit,supplieraccreditation);
				supplieraccreditationAudit.mField = "remarks";
				// If remarks is a reference and either side is null, this ToString call throws and
				// no collection is returned.
				supplieraccreditationAudit.mOldValue = supplieraccreditationOld.mRemarks.ToString();
				supplieraccreditationAudit.mNewValue = supplieraccreditation.mRemarks.ToString();
				AuditData.Add(supplieraccreditationAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Sets only the columns common to every entry: who changed the row, which table and row,
		/// and the action. It does not touch the field or the values, so it can be called before
		/// they are set.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, SupplierAccreditation supplieraccreditation)
		{
			audit.mUserId = supplieraccreditation.mUserId;
			audit.mUserFullName = supplieraccreditation.mUserFullName;
			audit.mTableId = (int)Tables.syBa_SupplierAccreditation;
			audit.mRowId =  supplieraccreditation.mId;
			// Every entry from this class is marked Update.
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
