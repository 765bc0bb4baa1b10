/*
 * Compares a supplier category with its earlier copy and returns an audit entry for each of code,
 * name, passing rate and post that differs, in that order. Each entry is a new Audit.
 * LoadCommonData stamps the current row's user, table and id, and the block then sets the label
 * and the old and new text.
 */
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{ 
	using Vellaza.Solrenex.BusinessEntities;

	public class SupplierCategoryAudit
	{

        #region "Methods"
        public static AuditCollection Audit(SupplierCategory suppliercategory,SupplierCategory suppliercategoryOld)
		{

			AuditCollection AuditData = new AuditCollection();
			Audit suppliercategoryAudit = new Audit();
			if(suppliercategory.mCode != suppliercategoryOld.mCode)
			{
				suppliercategoryAudit = new Audit();
				LoadCommonData(ref suppliercategoryAudit,suppliercategory);
				suppliercategoryAudit.mField = "code";
				suppliercategoryAudit.mOldValue = suppliercategoryOld.mCode.ToString();
				suppliercategoryAudit.mNewValue = suppliercategory.mCode.ToString();
				AuditData.Add(suppliercategoryAudit);
			}
			if(suppliercategory.mName != suppliercategoryOld.mName)
			{
				suppliercategoryAudit = new Audit();
				LoadCommonData(ref suppliercategoryAudit,suppliercategory);
				suppliercategoryAudit.mField = "name";
				suppliercategoryAudit.mOldValue = suppliercategoryOld.mName.ToString();
				suppliercategoryAudit.mNewValue = suppliercategory.mName.ToString();
				AuditData.Add(suppliercategoryAudit);
			}
			// The passing rate is compared exactly. If it is numeric, 75 changing to 80 gives old
			// "75" and new "80", formatted by the current culture.
			if(suppliercategory.mPassingRate != suppliercategoryOld.mPassingRate)
			{
				suppliercategoryAudit = new Audit();
				LoadCommonData(ref suppliercategoryAudit,suppliercategory);
				suppliercategoryAudit.mField = "passing_rate";
				suppliercategoryAudit.mOldValue = suppliercategoryOld.mPassingRate.ToString();
				suppliercategoryAudit.mNewValue = suppliercategory.mPassingRate.ToString();
				AuditData.Add(suppliercategoryAudit);
			}
			// If code and post both change, two entries result, code first and post last.
			if(suppliercategory.mPost != suppliercategoryOld.mPost)
			{
				suppliercategoryAudit = new Audit();
				LoadCommonData(ref suppliercategoryAudit,suppliercategory);
				suppliercategoryAudit.mField = "post";
				suppliercategoryAudit.mOldValue = suppliercategoryOld.mPost.ToString();
				suppliercategoryAudit.mNewValue = suppliercategory.mPost.ToString();
				AuditData.Add(suppliercategoryAudit);
			}
			return AuditData; 
		}
		
		/// <summary>
		/// Sets the user, the table, the row id from the current row, and the Update action; the
		/// field and the values are left to the caller.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, SupplierCategory suppliercategory)
		{
			audit.mUserId = suppliercategory.mUserId;
			audit.mUserFullName = suppliercategory.mUserFullName;
			audit.mTableId = (int)Tables.syBa_SupplierCategory;
			audit.mRowId =  suppliercategory.mId;
			audit.mActionId = (int)AuditAction.Update; //Update	
		}
		#endregion
	}
}
