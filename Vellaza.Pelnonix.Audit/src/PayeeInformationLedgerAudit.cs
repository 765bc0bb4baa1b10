/*
 * Compares a new and an old PayeeInformationLedger and builds an AuditCollection with one Update
 * entry for each changed field among payee information id, date created, transaction date and
 * amount. Audit checks these fields in a fixed order and calls LoadCommonData for each entry it
 * creates. Every entry therefore shares the new object's user name and row id and the table id,
 * and entries differ only in field name and the two string values.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
	using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

	/// <summary>
	/// Summary description for PayeeInformationLedger.
	/// </summary>
	public class PayeeInformationLedgerAudit
	{

        #region Methods

        #region Audit
        /// <summary>
        /// This prepares the Audit for PayeeInformationLedger.
        /// </summary>
		public static AuditCollection Audit( PayeeInformationLedger payeeinformationledger, PayeeInformationLedger payeeinformationledgerOld)
		{
			AuditCollection auditcoll = new AuditCollection();
			Audit audit = new Audit();
			
            // Each check uses the field type's != operator, and matching values add nothing. Two
            // identical objects therefore yield an empty collection, and a null argument throws on
            // the first field access.
            if (payeeinformationledger.mPayeeInformationId != payeeinformationledgerOld.mPayeeInformationId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledger);
				audit.mField = "payee_information_id";
				audit.mOldValue = payeeinformationledgerOld.mPayeeInformationId.ToString();
				audit.mNewValue = payeeinformationledger.mPayeeInformationId.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledger.mDateCreated != payeeinformationledgerOld.mDateCreated)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledger);
				audit.mField = "date_created";
				audit.mOldValue = payeeinformationledgerOld.mDateCreated.ToString();
				audit.mNewValue = payeeinformationledger.mDateCreated.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledger.mTransactionDate != payeeinformationledgerOld.mTransactionDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledger);
				audit.mField = "transaction_date";
				audit.mOldValue = payeeinformationledgerOld.mTransactionDate.ToString();
				audit.mNewValue = payeeinformationledger.mTransactionDate.ToString();
				auditcoll.Add(audit);
			}

            // Example: an amount that goes from 100 to 150 gives one entry with field "amount",
            // whose old and new values are the ToString text of 100 and 150.
            if (payeeinformationledger.mAmount != payeeinformationledgerOld.mAmount)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledger);
				audit.mField = "amount";
				audit.mOldValue = payeeinformationledgerOld.mAmount.ToString();
				audit.mNewValue = payeeinformationledger.mAmount.ToString();
				auditcoll.Add(audit);
			}

			return auditcoll;
		}
		#endregion

		#region LoadCommonData
		/// <summary>
		/// This loads the common data for Vellaza.Pelnonix.Audit.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PayeeInformationLedger payeeinformationledger)
		{
            // Identity data comes from the new object only, and mId and mUserFullName are never
            // compared, so a change to either produces no entry.
            audit.mUserFullName = payeeinformationledger.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_PayeeInformationLedger;
			audit.mRowId = payeeinformationledger.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion 
		#endregion		
	}
}
