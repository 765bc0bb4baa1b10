/*
 * Generates per-field audit entries for a PaymentType update. Audit compares the new and old
 * objects on name, remarks and the two flags check if payment and check if same day. It adds an
 * entry, in that order, for each field whose values differ, so the result holds zero to four
 * entries. LoadCommonData seeds each entry with the new object's user name and row id, the
 * PaymentType table id and the Update action.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
	using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

	/// <summary>
	/// Summary description for PaymentType.
	/// </summary>
	public class PaymentTypeAudit
	{

        #region Methods

        #region Audit
        /// <summary>
        /// This prepares the Audit for PaymentType.
        /// </summary>
		public static AuditCollection Audit( PaymentType paymenttype, PaymentType paymenttypeOld)
		{
			AuditCollection auditcoll = new AuditCollection();
			Audit audit = new Audit();
			
            if (paymenttype.mName != paymenttypeOld.mName)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymenttype);
				audit.mField = "name";
				audit.mOldValue = paymenttypeOld.mName.ToString();
				audit.mNewValue = paymenttype.mName.ToString();
				auditcoll.Add(audit);
			}

            if (paymenttype.mRemarks != paymenttypeOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymenttype);
				audit.mField = "remarks";
				audit.mOldValue = paymenttypeOld.mRemarks.ToString();
				audit.mNewValue = paymenttype.mRemarks.ToString();
				auditcoll.Add(audit);
			}

            // For the flags, the old and new values are their ToString text. Switching just one
            // flag gives a single entry for "check_if_payment" or for "check_if_same_day".
            if (paymenttype.mCheckIfPayment != paymenttypeOld.mCheckIfPayment)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymenttype);
				audit.mField = "check_if_payment";
				audit.mOldValue = paymenttypeOld.mCheckIfPayment.ToString();
				audit.mNewValue = paymenttype.mCheckIfPayment.ToString();
				auditcoll.Add(audit);
			}

            if (paymenttype.mCheckIfSameDay != paymenttypeOld.mCheckIfSameDay)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymenttype);
				audit.mField = "check_if_same_day";
				audit.mOldValue = paymenttypeOld.mCheckIfSameDay.ToString();
				audit.mNewValue = paymenttype.mCheckIfSameDay.ToString();
				auditcoll.Add(audit);
			}

			return auditcoll;
		}
		#endregion

		#region LoadCommonData
		/// <summary>
		/// This loads the common data for Vellaza.Pelnonix.Audit.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PaymentType paymenttype)
		{
            audit.mUserFullName = paymenttype.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentType;
			// The row id comes from the new object, so it is the id the record has after the edit.
			audit.mRowId = paymenttype.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion 
		#endregion		
	}
}
