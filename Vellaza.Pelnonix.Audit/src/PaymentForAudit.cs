/*
 * Produces audit entries for a PaymentFor update by comparing the new object with the old one on
 * name, remarks and required file upload. Audit builds one entry for each differing field, in that
 * order. LoadCommonData gives each entry the new object's user name and row id, the PaymentFor
 * table id and the Update action.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
	using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

	/// <summary>
	/// Summary description for PaymentFor.
	/// </summary>
	public class PaymentForAudit
	{

        #region Methods

        #region Audit
        /// <summary>
        /// This prepares the Audit for PaymentFor.
        /// </summary>
		public static AuditCollection Audit( PaymentFor paymentfor, PaymentFor paymentforOld)
		{
			AuditCollection auditcoll = new AuditCollection();
			Audit audit = new Audit();
			
            if (paymentfor.mName != paymentforOld.mName)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymentfor);
				audit.mField = "name";
				audit.mOldValue = paymentforOld.mName.ToString();
				audit.mNewValue = paymentfor.mName.ToString();
				auditcoll.Add(audit);
			}

            // Example: editing only the remarks yields a single entry with field "remarks". If
            // nothing differs, the returned collection is empty rather than null.
            if (paymentfor.mRemarks != paymentforOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymentfor);
				audit.mField = "remarks";
				audit.mOldValue = paymentforOld.mRemarks.ToString();
				audit.mNewValue = paymentfor.mRemarks.ToString();
				auditcoll.Add(audit);
			}

            if (paymentfor.mRequiredFileUpload != paymentforOld.mRequiredFileUpload)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymentfor);
				audit.mField = "required_file_upload";
				audit.mOldValue = paymentforOld.mRequiredFileUpload.ToString();
				audit.mNewValue = paymentfor.mRequiredFileUpload.ToString();
				auditcoll.Add(audit);
			}

			return auditcoll;
		}
		#endregion

		#region LoadCommonData
		/// <summary>
		/// This loads the common data for Vellaza.Pelnonix.Audit.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PaymentFor paymentfor)
		{
            // mId is not compared, so the row id recorded is always the new object's.
            audit.mUserFullName = paymentfor.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentFor;
			audit.mRowId = paymentfor.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion 
		#endregion		
	}
}
