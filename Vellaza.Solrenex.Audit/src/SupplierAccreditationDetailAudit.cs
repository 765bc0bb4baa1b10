/*
 * Compares a supplier accreditation detail row with its earlier copy and emits an audit entry for
 * each of three differing fields. Each entry is a new Audit filled by LoadCommonData from the
 * current row, then given the column label and the old and new text. The result is empty when
 * nothing differs.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	public class SupplierAccreditationDetailAudit
	{

        #region "Methods"
        public static AuditCollection Audit(SupplierAccreditationDetail supplieraccreditationdetail,SupplierAccreditationDetail supplieraccreditationdetailOld)
		{

			AuditCollection AuditData = new AuditCollection();
			Audit supplieraccreditationdetailAudit = new Audit();
			// The label recorded for this check is "supplier_criteria_id"; anything that reads the
			// log by field name must look for that text.
			if(supplieraccreditationdetail.mSupplierCategoryDetailId != supplieraccreditationdetailOld.mSupplierCategoryDetailId)
			{
				supplieraccreditationdetailAudit = new Audit();
				LoadCommonData(ref supplieraccreditationdetailAudit,supplieraccreditationdetail);
				supplieraccreditationdetailAudit.mField = "supplier_criteria_id";
				supplieraccreditationdetailAudit.mOldValue = supplieraccreditationdetailOld.mSupplierCategoryDetailId.ToString();
				supplieraccreditationdetailAudit.mNewValue = supplieraccreditationdetail.mSupplierCategoryDetailId.ToString();
				AuditData.Add(supplieraccreditationdetailAudit);
			}
			// The rate is compared exactly. If it is numeric, old 80 and new 85 give the text "80"
			// and "85" under "rate".
			if(supplieraccreditationdetail.mRate != supplieraccreditationdetailOld.mRate)
			{
				supplieraccreditationdetailAudit = new Audit();
				LoadCommonData(ref supplieraccreditationdetailAudit,supplieraccreditationdetail);
				supplieraccreditationdetailAudit.mField = "rate";
				supplieraccreditationdetailAudit.mOldValue = supplieraccreditationdetailOld.mRate.ToString();
				supplieraccreditationdetailAudit.mNewValue = supplieraccreditationdetail.mRate.ToString();
				AuditData.Add(supplieraccreditationdetailAudit);
			}
			if(supplieraccreditationdetail.mSupplierId != supplieraccreditationdetailOld.mSupplierId)
			{
				supplieraccreditationdetailAudit = new Audit();
				LoadCommonData(ref supplieraccreditationdetailAudit,supplieraccreditationdetail);
				supplieraccreditationdetailAudit.mField = "supplier_id";
				supplieraccreditationdetailAudit.mOldValue = supplieraccreditationdetailOld.mSupplierId.ToString();
				supplieraccreditationdetailAudit.mNewValue = supplieraccreditationdetail.mSupplierId.ToString();
				AuditData.Add(supplieraccreditationdetailAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Stamps the user, the table, the row id from the current row, and the Update action.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, SupplierAccreditationDetail supplieraccreditationdetail)
		{
			audit.mUserId = supplieraccreditationdetail.mUserId;
			audit.mUserFullName = supplieraccreditationdetail.mUserFullName;
			audit.mTableId = (int)Tables.syBa_SupplierAccreditationDetail;
			audit.mRowId =  supplieraccreditationdetail.mId;
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
