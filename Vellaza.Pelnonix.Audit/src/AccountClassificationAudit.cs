/*
 * Compares a new and an old AccountClassification and returns an Audit entry for each of name and
 * remarks whose values differ, holding the field label and the old and new values as strings.
 * LoadCommonData stamps every entry with the user name and row id from the new object, the account
 * classification table id and the update action.
 */
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Audit
{
	public class AccountClassificationAudit
	{
		#region Audit
		public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountClassification accountclassification, Vellaza.Pelnonix.BusinessEntities.AccountClassification accountclassificationOld)
		{
			Vellaza.Pelnonix.BusinessEntities.AuditCollection auditCol = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
			Vellaza.Pelnonix.BusinessEntities.Audit audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

			if (accountclassification.mName != accountclassificationOld.mName)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountclassification);
				audit.mField = "name";
				audit.mOldValue = accountclassificationOld.mName.ToString();
				audit.mNewValue = accountclassification.mName.ToString();
				auditCol.Add(audit);
			}
			if (accountclassification.mRemarks != accountclassificationOld.mRemarks)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountclassification);
				audit.mField = "remarks";
				audit.mOldValue = accountclassificationOld.mRemarks.ToString();
				audit.mNewValue = accountclassification.mRemarks.ToString();
				auditCol.Add(audit);
			}

			// If neither property changed, this collection is empty. If both did, it holds the
			// name entry before the remarks entry.
			return auditCol;
		}
		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.AccountClassification accountclassification)
		{
			audit.mUserFullName = accountclassification.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountClassification;
			audit.mRowId = accountclassification.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion
	}
}
