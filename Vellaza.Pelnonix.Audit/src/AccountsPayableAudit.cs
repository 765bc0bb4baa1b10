/*
 * Compares a new accounts payable object with its previous state and turns each differing member
 * into one audit entry, giving up to 32 entries per call. Audit runs a fixed sequence of checks.
 * For each member that differs, it creates a fresh entry and has LoadCommonData stamp it with the
 * shared user, table, row and action data taken from the new object. It then sets the stored field
 * name and the old and new text, and appends the entry to the collection. No state is kept between
 * calls, and the old object is read only for its member values.
 */
using Vellaza.Pelnonix.BusinessEntities;
namespace Vellaza.Pelnonix.Audit
{
	/// <summary>
	/// Builds audit entries for an accounts payable record across about thirty fields, one entry
	/// per field whose value differs between the new and old objects.
	/// </summary>
	public class AccountsPayableAudit
	{
		#region Audit
		/// <summary>
		/// Both arguments must be non-null, since the first check already reads a member of each.
		/// For example, if only mDueDate and mRemarks differ, the result holds two entries,
		/// due_date first and remarks second, each with the same row id and user name.
		/// </summary>
		public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountsPayable accountspayable, Vellaza.Pelnonix.BusinessEntities.AccountsPayable accountspayableOld)
		{
			Vellaza.Pelnonix.BusinessEntities.AuditCollection auditCol = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
			Vellaza.Pelnonix.BusinessEntities.Audit audit = new Vellaza.Pelnonix.BusinessEntities.Audit();

			// Comparison uses the != operator of each member's type; for reference types without
			// an overloaded operator this compares references, not contents.
			if (accountspayable.mCompanyNamesId != accountspayableOld.mCompanyNamesId)
			{
				// A fresh object for each changed field keeps this entry's field name and values
				// apart from the entries already in the collection.
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				// The helper fills only the shared members and sets no field or value. The three
				// assignments that follow supply everything specific to this entry, and running
				// them before the helper would not change the result.
				LoadCommonData(ref audit, accountspayable);
				// This string, not the property name, identifies the column in the stored entry,
				// so anything reading the trail must match it exactly.
				audit.mField = "company_names_id";
				// Both values are converted with ToString, so a null member on either side throws
				// and the whole audit fails before anything is returned.
				audit.mOldValue = accountspayableOld.mCompanyNamesId.ToString();
				audit.mNewValue = accountspayable.mCompanyNamesId.ToString();
				// Add appends, so entries keep the order of these checks. Reordering the if blocks
				// changes the order of the returned collection but not its contents.
				auditCol.Add(audit);
			}
			// Branch is checked independently of company, so moving a record to another company
			// and branch in one save yields two entries.
			if (accountspayable.mBranchId != accountspayableOld.mBranchId)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "branch_id";
				audit.mOldValue = accountspayableOld.mBranchId.ToString();
				audit.mNewValue = accountspayable.mBranchId.ToString();
				auditCol.Add(audit);
			}
			// Like every other field here, the payee_information entry carries both the old and
			// the new text, so a single row shows the value before and after the change.
			if (accountspayable.mPayeeInformation != accountspayableOld.mPayeeInformation)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "payee_information";
				audit.mOldValue = accountspayableOld.mPayeeInformation.ToString();
				audit.mNewValue = accountspayable.mPayeeInformation.ToString();
				auditCol.Add(audit);
			}
			// Date members are compared exactly and written with ToString, so the stored text
			// follows the current culture's date format and any time-of-day difference counts as a
			// change.
			if (accountspayable.mDateCreated != accountspayableOld.mDateCreated)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "date_created";
				audit.mOldValue = accountspayableOld.mDateCreated.ToString();
				audit.mNewValue = accountspayable.mDateCreated.ToString();
				auditCol.Add(audit);
			}
			// Delivery and due dates are separate checks: changing only the due date adds a
			// due_date entry and leaves delivery_date out.
			if (accountspayable.mDeliveryDate != accountspayableOld.mDeliveryDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "delivery_date";
				audit.mOldValue = accountspayableOld.mDeliveryDate.ToString();
				audit.mNewValue = accountspayable.mDeliveryDate.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mDueDate != accountspayableOld.mDueDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "due_date";
				audit.mOldValue = accountspayableOld.mDueDate.ToString();
				audit.mNewValue = accountspayable.mDueDate.ToString();
				auditCol.Add(audit);
			}
			// Each of the four number fields from here to pr_no is compared on its own, so editing
			// two of them adds two entries.
			if (accountspayable.mDrNo != accountspayableOld.mDrNo)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "dr_no";
				audit.mOldValue = accountspayableOld.mDrNo.ToString();
				audit.mNewValue = accountspayable.mDrNo.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mSiNo != accountspayableOld.mSiNo)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "si_no";
				audit.mOldValue = accountspayableOld.mSiNo.ToString();
				audit.mNewValue = accountspayable.mSiNo.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mRrNo != accountspayableOld.mRrNo)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "rr_no";
				audit.mOldValue = accountspayableOld.mRrNo.ToString();
				audit.mNewValue = accountspayable.mRrNo.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mPrNo != accountspayableOld.mPrNo)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "pr_no";
				audit.mOldValue = accountspayableOld.mPrNo.ToString();
				audit.mNewValue = accountspayable.mPrNo.ToString();
				auditCol.Add(audit);
			}
			// The general remarks here and cancelled_remarks further down are different members
			// and produce entries under different field names.
			if (accountspayable.mRemarks != accountspayableOld.mRemarks)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "remarks";
				audit.mOldValue = accountspayableOld.mRemarks.ToString();
				audit.mNewValue = accountspayable.mRemarks.ToString();
				auditCol.Add(audit);
			}
			// The field name "preapared_by" is written exactly as spelled here and must match the
			// name used wherever the audit trail is read.
			if (accountspayable.mPreaparedBy != accountspayableOld.mPreaparedBy)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "preapared_by";
				audit.mOldValue = accountspayableOld.mPreaparedBy.ToString();
				audit.mNewValue = accountspayable.mPreaparedBy.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mPreaparedByDate != accountspayableOld.mPreaparedByDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "preapared_by_date";
				audit.mOldValue = accountspayableOld.mPreaparedByDate.ToString();
				audit.mNewValue = accountspayable.mPreaparedByDate.ToString();
				auditCol.Add(audit);
			}
			// Name and date are separate entries, so a validation that sets both validate_by and
			// validate_by_date adds two rows to the collection.
			if (accountspayable.mValidateBy != accountspayableOld.mValidateBy)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "validate_by";
				audit.mOldValue = accountspayableOld.mValidateBy.ToString();
				audit.mNewValue = accountspayable.mValidateBy.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mValidateByDate != accountspayableOld.mValidateByDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "validate_by_date";
				audit.mOldValue = accountspayableOld.mValidateByDate.ToString();
				audit.mNewValue = accountspayable.mValidateByDate.ToString();
				auditCol.Add(audit);
			}
			// Cancelling a record by setting cancelled_by, cancelled_date and cancelled_remarks
			// together yields three entries, all carrying the same row id from the new object.
			if (accountspayable.mCancelledBy != accountspayableOld.mCancelledBy)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "cancelled_by";
				audit.mOldValue = accountspayableOld.mCancelledBy.ToString();
				audit.mNewValue = accountspayable.mCancelledBy.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mCancelledDate != accountspayableOld.mCancelledDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "cancelled_date";
				audit.mOldValue = accountspayableOld.mCancelledDate.ToString();
				audit.mNewValue = accountspayable.mCancelledDate.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mCancelledRemarks != accountspayableOld.mCancelledRemarks)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "cancelled_remarks";
				audit.mOldValue = accountspayableOld.mCancelledRemarks.ToString();
				audit.mNewValue = accountspayable.mCancelledRemarks.ToString();
				auditCol.Add(audit);
			}
			// The type and posting settings are written through ToString, so the stored text is
			// whatever that member's type prints for its value.
			if (accountspayable.mPurchasesType != accountspayableOld.mPurchasesType)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "purchases_type";
				audit.mOldValue = accountspayableOld.mPurchasesType.ToString();
				audit.mNewValue = accountspayable.mPurchasesType.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mPostingType != accountspayableOld.mPostingType)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "posting_type";
				audit.mOldValue = accountspayableOld.mPostingType.ToString();
				audit.mNewValue = accountspayable.mPostingType.ToString();
				auditCol.Add(audit);
			}
			// atc_code_id is the last single check before the three groups of posted, checked and
			// approved members.
			if (accountspayable.mAtcCodeId != accountspayableOld.mAtcCodeId)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "atc_code_id";
				audit.mOldValue = accountspayableOld.mAtcCodeId.ToString();
				audit.mNewValue = accountspayable.mAtcCodeId.ToString();
				auditCol.Add(audit);
			}
			// Posted, checked and approved each have a name, a date and a designation, and each of
			// the three is audited as its own entry.
			if (accountspayable.mPostedBy != accountspayableOld.mPostedBy)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "posted_by";
				audit.mOldValue = accountspayableOld.mPostedBy.ToString();
				audit.mNewValue = accountspayable.mPostedBy.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mPostedByDate != accountspayableOld.mPostedByDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "posted_by_date";
				audit.mOldValue = accountspayableOld.mPostedByDate.ToString();
				audit.mNewValue = accountspayable.mPostedByDate.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mPostedByDesignation != accountspayableOld.mPostedByDesignation)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "posted_by_designation";
				audit.mOldValue = accountspayableOld.mPostedByDesignation.ToString();
				audit.mNewValue = accountspayable.mPostedByDesignation.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mCheckedBy != accountspayableOld.mCheckedBy)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "checked_by";
				audit.mOldValue = accountspayableOld.mCheckedBy.ToString();
				audit.mNewValue = accountspayable.mCheckedBy.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mCheckedByDate != accountspayableOld.mCheckedByDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "checked_by_date";
				audit.mOldValue = accountspayableOld.mCheckedByDate.ToString();
				audit.mNewValue = accountspayable.mCheckedByDate.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mCheckedByDesignation != accountspayableOld.mCheckedByDesignation)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "checked_by_designation";
				audit.mOldValue = accountspayableOld.mCheckedByDesignation.ToString();
				audit.mNewValue = accountspayable.mCheckedByDesignation.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mApprovedBy != accountspayableOld.mApprovedBy)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "approved_by";
				audit.mOldValue = accountspayableOld.mApprovedBy.ToString();
				audit.mNewValue = accountspayable.mApprovedBy.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mApprovedByDate != accountspayableOld.mApprovedByDate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "approved_by_date";
				audit.mOldValue = accountspayableOld.mApprovedByDate.ToString();
				audit.mNewValue = accountspayable.mApprovedByDate.ToString();
				auditCol.Add(audit);
			}
			if (accountspayable.mApprovedByDesignation != accountspayableOld.mApprovedByDesignation)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "approved_by_designation";
				audit.mOldValue = accountspayableOld.mApprovedByDesignation.ToString();
				audit.mNewValue = accountspayable.mApprovedByDesignation.ToString();
				auditCol.Add(audit);
			}
			// Currency id and rate are separate checks, so switching both currency and rate in one
			// save adds both a currency_id and a currency_rate entry.
			if (accountspayable.mCurrencyId != accountspayableOld.mCurrencyId)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "currency_id";
				audit.mOldValue = accountspayableOld.mCurrencyId.ToString();
				audit.mNewValue = accountspayable.mCurrencyId.ToString();
				auditCol.Add(audit);
			}
			// The rate is written with ToString, so its text, including the decimal separator,
			// depends on the current culture.
			if (accountspayable.mCurrencyRate != accountspayableOld.mCurrencyRate)
			{
				audit = new Vellaza.Pelnonix.BusinessEntities.Audit();
				LoadCommonData(ref audit, accountspayable);
				audit.mField = "currency_rate";
				audit.mOldValue = accountspayableOld.mCurrencyRate.ToString();
				audit.mNewValue = accountspayable.mCurrencyRate.ToString();
				auditCol.Add(audit);
			}

			// An empty collection means no audited field changed; fields not listed above are
			// never audited.
			return auditCol;
		}
		/// <summary>
		/// Called once for each entry, right after the entry is created, so every entry gets its
		/// own copy of the shared members. The ref parameter writes into the caller's local, which
		/// is added to the collection next.
		/// </summary>
		private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.AccountsPayable accountspayable)
		{
			// Callers must set mUserFullName on the new object before calling Audit, or every
			// entry records whatever that member currently holds.
			audit.mUserFullName = accountspayable.mUserFullName;
			// Table id 19 and action 2 are set for every entry; the user name and row id come from
			// the new object, not the old one.
			audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsPayable;
			audit.mRowId = accountspayable.mId;
			// The action does not depend on which field changed, so entries for cancellation or
			// approval members are marked the same way as edits to remarks.
			audit.mAction = (int)BusinessEntities.Enums.Action.Update;
		}
		#endregion
	}
}
