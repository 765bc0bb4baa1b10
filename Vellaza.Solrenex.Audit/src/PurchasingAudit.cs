/*
 * Audits changes to a purchasing record on its code, name and post flag, adding one entry for each
 * differing field with the before and after ToString text. LoadCommonData fills in the user,
 * table, row id and update action on every entry. An empty collection means no tracked field
 * changed.
 */
using System.Data.SqlClient;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	public class PurchasingAudit
	{
		public static AuditCollection Audit(Purchasing purchasing, Purchasing purchasingOld)
		{
			AuditCollection audits = new AuditCollection();
			Audit audit = new Audit();

			if(purchasing.mCode != purchasingOld.mCode)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasing);
				audit.mField = "code";
				audit.mOldValue = purchasingOld.mCode.ToString();
				audit.mNewValue = purchasing.mCode.ToString(); 
				audits.Add(audit);
			} 

			if(purchasing.mName != purchasingOld.mName)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasing);
				audit.mField = "name";
				audit.mOldValue = purchasingOld.mName.ToString();
				audit.mNewValue = purchasing.mName.ToString(); 
				audits.Add(audit);
			} 

			if(purchasing.mPost != purchasingOld.mPost)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasing);
				audit.mField = "post";
				audit.mOldValue = purchasingOld.mPost.ToString();
				audit.mNewValue = purchasing.mPost.ToString(); 
				audits.Add(audit);
			} 

			return audits; 
		}

		/// <summary>
		/// Because audit is passed by ref, the assignments reach the caller's variable whether
		/// Audit is a class or a struct.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, Purchasing purchasing)
		{
			audit.mUserId = purchasing.mUserId;
			audit.mUserFullName = purchasing.mUserFullName;
			audit.mTableId = (int)Tables.syBa_Purchasing;
			audit.mRowId = purchasing.mId;
			audit.mActionId = (int)AuditAction.Update; 
		}
	}
}
