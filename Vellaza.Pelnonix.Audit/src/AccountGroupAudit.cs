/*
 * Compares a new and an old AccountGroup property by property and collects an Audit entry for each
 * of name, remarks, sort order and payable sales that differs. Each entry is built fresh and
 * stamped by LoadCommonData with the user name, row id, account group table id and update action.
 * It is then given its field label and the two values converted with ToString.
 */
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Audit
{
	public class AccountGroupAudit
	{
		#region Audit
		public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountGroup accountgroup, Vellaza.Pelnonix.BusinessEntities.AccountGroup accountgroupOld)
		{
			Vellaza.Pelnonix.BusinessEntities.AuditCollection auditCol = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
			Vellaza.Pelnonix.BusinessEntities.Audit audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

			if (accountgroup.mName != accountgroupOld.mName)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountgroup);
				audit.mField = "name";
				audit.mOldValue = accountgroupOld.mName.ToString();
				audit.mNewValue = accountgroup.mName.ToString();
				auditCol.Add(audit);
			}
			if (accountgroup.mRemarks != accountgroupOld.mRemarks)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountgroup);
				audit.mField = "remarks";
				audit.mOldValue = accountgroupOld.mRemarks.ToString();
				audit.mNewValue = accountgroup.mRemarks.ToString();
				auditCol.Add(audit);
			}
			// SortBy and PayableSales are compared with != and recorded through ToString, so the
			// audit stores their text forms rather than the raw values.
			if (accountgroup.mSortBy != accountgroupOld.mSortBy)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountgroup);
				audit.mField = "sort_by";
				audit.mOldValue = accountgroupOld.mSortBy.ToString();
				audit.mNewValue = accountgroup.mSortBy.ToString();
				auditCol.Add(audit);
			}
			if (accountgroup.mPayableSales != accountgroupOld.mPayableSales)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountgroup);
				audit.mField = "payable_sales";
				audit.mOldValue = accountgroupOld.mPayableSales.ToString();
				audit.mNewValue = accountgroup.mPayableSales.ToString();
				auditCol.Add(audit);
			}

			// Entries appear in check order, and the collection is empty when no compared property
			// changed.
			return auditCol;
		}
		/// <summary>
		/// Row id and user name are read from the new object rather than the old one.
		/// </summary>
		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.AccountGroup accountgroup)
		{
			audit.mUserFullName = accountgroup.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountGroup;
			audit.mRowId = accountgroup.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion
	}
}
