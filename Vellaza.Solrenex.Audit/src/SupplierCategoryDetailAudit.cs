/*
 * Compares a supplier category detail row with its earlier copy and returns one audit entry for
 * each of category id, criteria name and criteria percent that differs, in that order. Each entry
 * is a new Audit stamped by LoadCommonData with the current row's user, table and id. The result
 * is empty when nothing differs.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	public class SupplierCategoryDetailAudit
	{

        #region "Methods"
        public static AuditCollection Audit(SupplierCategoryDetail suppliercategorydetail,SupplierCategoryDetail suppliercategorydetailOld)
		{

			AuditCollection AuditData = new AuditCollection();
			Audit suppliercategorydetailAudit = new Audit();
			if(suppliercategorydetail.mSupplierCategoryId != suppliercategorydetailOld.mSupplierCategoryId)
			{
				suppliercategorydetailAudit = new Audit();
				LoadCommonData(ref suppliercategorydetailAudit,suppliercategorydetail);
				suppliercategorydetailAudit.mField = "supplier_category_id";
				suppliercategorydetailAudit.mOldValue = suppliercategorydetailOld.mSupplierCategoryId.ToString();
				suppliercategorydetailAudit.mNewValue = suppliercategorydetail.mSupplierCategoryId.ToString();
				AuditData.Add(suppliercategorydetailAudit);
			}
			// If criteria name is a reference and either side is null, ToString throws and no
			// collection is returned.
			if(suppliercategorydetail.mCriteriaName != suppliercategorydetailOld.mCriteriaName)
			{
				suppliercategorydetailAudit = new Audit();
				LoadCommonData(ref suppliercategorydetailAudit,suppliercategorydetail);
				suppliercategorydetailAudit.mField = "criteria_name";
				suppliercategorydetailAudit.mOldValue = suppliercategorydetailOld.mCriteriaName.ToString();
				suppliercategorydetailAudit.mNewValue = suppliercategorydetail.mCriteriaName.ToString();
				AuditData.Add(suppliercategorydetailAudit);
			}
			// The percent is compared exactly. If it is numeric, 20 changing to 25 records "20"
			// and "25" under "criteria_percent".
			if(suppliercategorydetail.mCriteriaPercent != suppliercategorydetailOld.mCriteriaPercent)
			{
				suppliercategorydetailAudit = new Audit();
				LoadCommonData(ref suppliercategorydetailAudit,suppliercategorydetail);
				suppliercategorydetailAudit.mField = "criteria_percent";
				suppliercategorydetailAudit.mOldValue = suppliercategorydetailOld.mCriteriaPercent.ToString();
				suppliercategorydetailAudit.mNewValue = suppliercategorydetail.mCriteriaPercent.ToString();
				AuditData.Add(suppliercategorydetailAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Sets the shared columns from the current row and marks each entry as an Update.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, SupplierCategoryDetail suppliercategorydetail)
		{
			audit.mUserId = suppliercategorydetail.mUserId;
			audit.mUserFullName = suppliercategorydetail.mUserFullName;
			audit.mTableId = (int)Tables.syBa_SupplierCategoryDetail;
			audit.mRowId =  suppliercategorydetail.mId;
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
