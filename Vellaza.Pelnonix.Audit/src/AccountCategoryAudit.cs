/*
 * Compares a new and an old AccountCategory. It returns one Audit entry for each changed property
 * among code, name, remarks and group name, in that order. Each entry is a fresh object.
 * LoadCommonData fills its shared user, table, row and action data, and the branch then adds the
 * field label and the old and new values as strings.
 */
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Audit
{
	public class AccountCategoryAudit
	{
		#region Audit
		public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountCategory accountcategory, Vellaza.Pelnonix.BusinessEntities.AccountCategory accountcategoryOld)
		{
			Vellaza.Pelnonix.BusinessEntities.AuditCollection auditCol = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
			Vellaza.Pelnonix.BusinessEntities.Audit audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

			if (accountcategory.mCode != accountcategoryOld.mCode)
			{
				// A new Audit is built inside each branch, so each detected change gets its own
				// entry in the collection.
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountcategory);
				audit.mField = "code";
				audit.mOldValue = accountcategoryOld.mCode.ToString();
				audit.mNewValue = accountcategory.mCode.ToString();
				auditCol.Add(audit);
			}
			if (accountcategory.mName != accountcategoryOld.mName)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountcategory);
				audit.mField = "name";
				audit.mOldValue = accountcategoryOld.mName.ToString();
				audit.mNewValue = accountcategory.mName.ToString();
				auditCol.Add(audit);
			}
			if (accountcategory.mRemarks != accountcategoryOld.mRemarks)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountcategory);
				audit.mField = "remarks";
				audit.mOldValue = accountcategoryOld.mRemarks.ToString();
				audit.mNewValue = accountcategory.mRemarks.ToString();
				auditCol.Add(audit);
			}
			if (accountcategory.mGroupName != accountcategoryOld.mGroupName)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountcategory);
				audit.mField = "group_name";
				audit.mOldValue = accountcategoryOld.mGroupName.ToString();
				audit.mNewValue = accountcategory.mGroupName.ToString();
				auditCol.Add(audit);
			}

			// Entries follow the check order. For example, if only name and group name changed,
			// the result holds two entries labelled name then group_name. If nothing differs, it
			// is empty.
			return auditCol;
		}
		/// <summary>
		/// Sets the data that is the same for every entry of one comparison. User name and row id
		/// come from the new object, the table id is fixed to the account category table, and the
		/// action is always recorded as an update.
		/// </summary>
		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.AccountCategory accountcategory)
		{
			audit.mUserFullName = accountcategory.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountCategory;
			audit.mRowId = accountcategory.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion
	}
}
