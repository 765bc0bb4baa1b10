/*
 * Records which of the three id fields of a PaymentVoucherAP row changed during an update. Audit
 * compares payment voucher id, accounts payable id and account payable details id between the new
 * and old objects. It adds one entry for each difference, in that order. LoadCommonData first
 * fills each entry with the new object's user name and row id, the PaymentVoucherAP table id and
 * the Update action.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
	using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

	/// <summary>
	/// Summary description for PaymentVoucherAP.
	/// </summary>
	public class PaymentVoucherAPAudit
	{

        #region Methods

        #region Audit
        /// <summary>
        /// This prepares the Audit for PaymentVoucherAP.
        /// </summary>
		public static AuditCollection Audit( PaymentVoucherAP paymentvoucherap, PaymentVoucherAP paymentvoucherapOld)
		{
			AuditCollection auditcoll = new AuditCollection();
			Audit audit = new Audit();
			
            // Example: moving the row from voucher 5 to voucher 7 gives one entry with field
            // "payment_voucher_id", whose old and new values are the ToString text of 5 and 7.
            if (paymentvoucherap.mPaymentVoucherId != paymentvoucherapOld.mPaymentVoucherId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymentvoucherap);
				audit.mField = "payment_voucher_id";
				audit.mOldValue = paymentvoucherapOld.mPaymentVoucherId.ToString();
				audit.mNewValue = paymentvoucherap.mPaymentVoucherId.ToString();
				auditcoll.Add(audit);
			}

            if (paymentvoucherap.mAccountsPayableId != paymentvoucherapOld.mAccountsPayableId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymentvoucherap);
				audit.mField = "accounts_payable_id";
				audit.mOldValue = paymentvoucherapOld.mAccountsPayableId.ToString();
				audit.mNewValue = paymentvoucherap.mAccountsPayableId.ToString();
				auditcoll.Add(audit);
			}

            if (paymentvoucherap.mAccountPayableDetailsId != paymentvoucherapOld.mAccountPayableDetailsId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, paymentvoucherap);
				audit.mField = "account_payable_details_id";
				audit.mOldValue = paymentvoucherapOld.mAccountPayableDetailsId.ToString();
				audit.mNewValue = paymentvoucherap.mAccountPayableDetailsId.ToString();
				auditcoll.Add(audit);
			}

			// With no differences the collection is returned empty, never null.
			return auditcoll;
		}
		#endregion

		#region LoadCommonData
		/// <summary>
		/// This loads the common data for Vellaza.Pelnonix.Audit.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PaymentVoucherAP paymentvoucherap)
		{
            audit.mUserFullName = paymentvoucherap.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_PaymentVoucherAP;
			audit.mRowId = paymentvoucherap.mId;
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion 
		#endregion		
	}
}
