/*
 * Builds the change log for a PayeeInformationLedgerDetail update by comparing the new object with
 * the old one field by field. Audit checks nine fields in a fixed order: payee information id,
 * date created, transaction date, terms, due date, po_si_no, amount, chart of account id and
 * payment type id. It appends one entry for each field that differs, so the collection holds zero
 * to nine entries in that order. LoadCommonData stamps every entry with the new object's user name
 * and row id, the detail table id and the Update action before Audit fills in the field name and
 * values.
 */
using Vellaza.Pelnonix.BusinessEntities;


namespace Vellaza.Pelnonix.Audit
{
	using Audit = Vellaza.Pelnonix.BusinessEntities.Audit;

	/// <summary>
	/// Summary description for PayeeInformationLedgerDetail.
	/// </summary>
	public class PayeeInformationLedgerDetailAudit
	{

        #region Methods

        #region Audit
        /// <summary>
        /// This prepares the Audit for PayeeInformationLedgerDetail.
        /// </summary>
		public static AuditCollection Audit( PayeeInformationLedgerDetail payeeinformationledgerdetail, PayeeInformationLedgerDetail payeeinformationledgerdetailOld)
		{
			AuditCollection auditcoll = new AuditCollection();
			Audit audit = new Audit();
			
            // Only a field whose != comparison is true produces an entry. The name stored in
            // mField is the column-style literal written here, so renaming a property does not
            // change it unless this literal is edited too.
            if (payeeinformationledgerdetail.mPayeeInformationId != payeeinformationledgerdetailOld.mPayeeInformationId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "payee_information_id";
				audit.mOldValue = payeeinformationledgerdetailOld.mPayeeInformationId.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mPayeeInformationId.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledgerdetail.mDateCreated != payeeinformationledgerdetailOld.mDateCreated)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "date_created";
				audit.mOldValue = payeeinformationledgerdetailOld.mDateCreated.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mDateCreated.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledgerdetail.mTransactionDate != payeeinformationledgerdetailOld.mTransactionDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "transaction_date";
				audit.mOldValue = payeeinformationledgerdetailOld.mTransactionDate.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mTransactionDate.ToString();
				auditcoll.Add(audit);
			}

            // Example: if only terms and due date changed, the result has two entries, "terms"
            // then "due_date", and each carries the old and new values as ToString text.
            if (payeeinformationledgerdetail.mTerms != payeeinformationledgerdetailOld.mTerms)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "terms";
				audit.mOldValue = payeeinformationledgerdetailOld.mTerms.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mTerms.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledgerdetail.mDueDate != payeeinformationledgerdetailOld.mDueDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "due_date";
				audit.mOldValue = payeeinformationledgerdetailOld.mDueDate.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mDueDate.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledgerdetail.mPoSiNo != payeeinformationledgerdetailOld.mPoSiNo)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "po_si_no";
				audit.mOldValue = payeeinformationledgerdetailOld.mPoSiNo.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mPoSiNo.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledgerdetail.mAmount != payeeinformationledgerdetailOld.mAmount)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "amount";
				audit.mOldValue = payeeinformationledgerdetailOld.mAmount.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mAmount.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledgerdetail.mChartOfAccountId != payeeinformationledgerdetailOld.mChartOfAccountId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "chart_of_account_id";
				audit.mOldValue = payeeinformationledgerdetailOld.mChartOfAccountId.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mChartOfAccountId.ToString();
				auditcoll.Add(audit);
			}

            if (payeeinformationledgerdetail.mPaymentTypeId != payeeinformationledgerdetailOld.mPaymentTypeId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, payeeinformationledgerdetail);
				audit.mField = "payment_type_id";
				audit.mOldValue = payeeinformationledgerdetailOld.mPaymentTypeId.ToString();
				audit.mNewValue = payeeinformationledgerdetail.mPaymentTypeId.ToString();
				auditcoll.Add(audit);
			}
            
			// The collection is only built here and handed back to the caller. When nothing
			// differs it is empty, not null.
			return auditcoll;
		}
		#endregion

		#region LoadCommonData
		/// <summary>
		/// This loads the common data for Vellaza.Pelnonix.Audit.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PayeeInformationLedgerDetail payeeinformationledgerdetail)
		{
            // The row id and user name recorded come from the new object. Because audit is passed
            // by ref, these assignments write straight into the caller's variable.
            audit.mUserFullName = payeeinformationledgerdetail.mUserFullName;
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_PayeeInformationLedgerDetail;
			audit.mRowId = payeeinformationledgerdetail.mId;
			// The action is set to Update for every entry, whichever fields changed.
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion 
		#endregion		
	}
}
