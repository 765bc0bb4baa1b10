/*
 * Turns an edit of a purchase order into field-level audit entries by comparing the updated record
 * with the previously stored one. Audit checks the fields in a fixed order. For each field whose
 * values differ under the != operator, it creates a new entry and stamps it through LoadCommonData
 * with the editing user, the purchase-order table id, the row id and the update action. It then
 * adds the column label and both values as strings. Four sign-off fields (checked, approved,
 * noted, disapproved) also call NotificationLogsDB.SaveNotif when they change to a positive id, so
 * computing the audit has that side effect besides returning the collection.
 */
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	/// <summary>
	///    Audit logic for table "PurchaseOrder".
	/// </summary>
	public class PurchaseOrderAudit
	{
		/// <summary>
		/// Both records must be non-null, since each check reads a member of each. The new record
		/// supplies the user and row id for every entry; the old one supplies only the old values
		/// and the number quoted in notifications. The result holds one entry per differing field,
		/// in the order of the checks below. Apart from the notification calls the entries are only
		/// returned, so invoking this twice for the same edit repeats those calls.
		/// </summary>
		public static AuditCollection Audit(PurchaseOrder purchaseorder, PurchaseOrder purchaseorderOld)  
		{
			// Entries accumulate here in check order, and this collection is returned even when no
			// field changed.
			AuditCollection auditCollection = new AuditCollection();
			Audit audit = new Audit();
			// Each block follows one pattern: compare a single field and, only on a difference,
			// build a fresh entry so values set for one field never land on another. Example:
			// mDate moving from one day to the next yields mField "date" with both values rendered
			// by ToString, old first.
			if (purchaseorder.mDate != purchaseorderOld.mDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				// The stored label is this column-style string, not the property name.
				audit.mField = "date"; 
				audit.mOldValue = purchaseorderOld.mDate.ToString(); 
				audit.mNewValue = purchaseorder.mDate.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mDeliveryDate != purchaseorderOld.mDeliveryDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "delivery_date"; 
				audit.mOldValue = purchaseorderOld.mDeliveryDate.ToString(); 
				audit.mNewValue = purchaseorder.mDeliveryDate.ToString(); 
				auditCollection.Add(audit);
			}
			// Id fields are logged as their raw values; nothing here resolves them to names.
			if (purchaseorder.mPurchaseRequestId != purchaseorderOld.mPurchaseRequestId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "purchase_request_id"; 
				audit.mOldValue = purchaseorderOld.mPurchaseRequestId.ToString(); 
				audit.mNewValue = purchaseorder.mPurchaseRequestId.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mNumber != purchaseorderOld.mNumber)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "number"; 
				audit.mOldValue = purchaseorderOld.mNumber.ToString(); 
				audit.mNewValue = purchaseorder.mNumber.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mSupplierId != purchaseorderOld.mSupplierId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "supplier_id"; 
				audit.mOldValue = purchaseorderOld.mSupplierId.ToString(); 
				audit.mNewValue = purchaseorder.mSupplierId.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mPreparedById != purchaseorderOld.mPreparedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "prepared_by_id"; 
				audit.mOldValue = purchaseorderOld.mPreparedById.ToString(); 
				audit.mNewValue = purchaseorder.mPreparedById.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mCheckedById != purchaseorderOld.mCheckedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "checked_by_id"; 
				audit.mOldValue = purchaseorderOld.mCheckedById.ToString(); 
				audit.mNewValue = purchaseorder.mCheckedById.ToString(); 
				auditCollection.Add(audit);
                // A notification is raised only when the new checker id is positive, so assigning
                // a checker sends one but clearing it does not. Example: 0 to 12 records "0"/"12"
                // and notifies, while 12 to 0 records "12"/"0" with no notification. The message
                // starts with the old record's mNumber, so if the number changes in the same edit
                // the notice quotes the prior number.
                if (purchaseorder.mCheckedById > 0)
					NotificationLogsDB.SaveNotif(purchaseorder.mUserId, purchaseorder.mId, purchaseorderOld.mNumber+ " " + NotificationLogsMessages.transaction_checked, Modules.PurchaseOrder.ToString(), NotificationLogsMessages.transaction);
			}
			if (purchaseorder.mApprovedById != purchaseorderOld.mApprovedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "approved_by_id"; 
				audit.mOldValue = purchaseorderOld.mApprovedById.ToString(); 
				audit.mNewValue = purchaseorder.mApprovedById.ToString(); 
				auditCollection.Add(audit);
				// Same rule as the checked case: only a change to a positive approver id notifies,
				// here with the transaction_approved message text.
				if (purchaseorder.mApprovedById > 0)
					NotificationLogsDB.SaveNotif(purchaseorder.mUserId, purchaseorder.mId, purchaseorderOld.mNumber + " " + NotificationLogsMessages.transaction_approved, Modules.PurchaseOrder.ToString(), NotificationLogsMessages.transaction);
			}
			if (purchaseorder.mPurpose != purchaseorderOld.mPurpose)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "purpose"; 
				audit.mOldValue = purchaseorderOld.mPurpose.ToString(); 
				audit.mNewValue = purchaseorder.mPurpose.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mCurrencyId != purchaseorderOld.mCurrencyId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				// The label is "currency_by_id" and the incoterms label below is
				// "incoterms_by_id", so anything reading the audit by field name has to use these
				// exact strings.
				audit.mField = "currency_by_id"; 
				audit.mOldValue = purchaseorderOld.mCurrencyId.ToString(); 
				audit.mNewValue = purchaseorder.mCurrencyId.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mIncotermsId != purchaseorderOld.mIncotermsId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "incoterms_by_id"; 
				audit.mOldValue = purchaseorderOld.mIncotermsId.ToString(); 
				audit.mNewValue = purchaseorder.mIncotermsId.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mShipmentDate != purchaseorderOld.mShipmentDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "shipment_date"; 
				audit.mOldValue = purchaseorderOld.mShipmentDate.ToString(); 
				audit.mNewValue = purchaseorder.mShipmentDate.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mTransactionType != purchaseorderOld.mTransactionType)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "transaction_type"; 
				audit.mOldValue = purchaseorderOld.mTransactionType.ToString(); 
				audit.mNewValue = purchaseorder.mTransactionType.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mModeOfPaymentById != purchaseorderOld.mModeOfPaymentById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "mode_of_payment_by_id"; 
				audit.mOldValue = purchaseorderOld.mModeOfPaymentById.ToString(); 
				audit.mNewValue = purchaseorder.mModeOfPaymentById.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mTransactionBookById != purchaseorderOld.mTransactionBookById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "transaction_book_by_id"; 
				audit.mOldValue = purchaseorderOld.mTransactionBookById.ToString(); 
				audit.mNewValue = purchaseorder.mTransactionBookById.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mPaymentTerms != purchaseorderOld.mPaymentTerms)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "payment_terms"; 
				audit.mOldValue = purchaseorderOld.mPaymentTerms.ToString(); 
				audit.mNewValue = purchaseorder.mPaymentTerms.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mRemarks != purchaseorderOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "remarks"; 
				audit.mOldValue = purchaseorderOld.mRemarks.ToString(); 
				audit.mNewValue = purchaseorder.mRemarks.ToString(); 
				auditCollection.Add(audit);
			}
			// The posting flag is audited like any other field; no notification is tied to it.
			if (purchaseorder.mPost != purchaseorderOld.mPost)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "post"; 
				audit.mOldValue = purchaseorderOld.mPost.ToString(); 
				audit.mNewValue = purchaseorder.mPost.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mIsReprinted != purchaseorderOld.mIsReprinted)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "is_reprinted"; 
				audit.mOldValue = purchaseorderOld.mIsReprinted.ToString(); 
				audit.mNewValue = purchaseorder.mIsReprinted.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mCategoryType != purchaseorderOld.mCategoryType)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "category_type"; 
				audit.mOldValue = purchaseorderOld.mCategoryType.ToString(); 
				audit.mNewValue = purchaseorder.mCategoryType.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mIsVatInclusive != purchaseorderOld.mIsVatInclusive)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "is_vat_inclusive"; 
				audit.mOldValue = purchaseorderOld.mIsVatInclusive.ToString(); 
				audit.mNewValue = purchaseorder.mIsVatInclusive.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mIsAddVat != purchaseorderOld.mIsAddVat)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "is_add_vat"; 
				audit.mOldValue = purchaseorderOld.mIsAddVat.ToString(); 
				audit.mNewValue = purchaseorder.mIsAddVat.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mAddVatValue != purchaseorderOld.mAddVatValue)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "add_vat_value"; 
				audit.mOldValue = purchaseorderOld.mAddVatValue.ToString(); 
				audit.mNewValue = purchaseorder.mAddVatValue.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mIsExempt != purchaseorderOld.mIsExempt)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "is_exempt"; 
				audit.mOldValue = purchaseorderOld.mIsExempt.ToString(); 
				audit.mNewValue = purchaseorder.mIsExempt.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mProjectId != purchaseorderOld.mProjectId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "project_id"; 
				audit.mOldValue = purchaseorderOld.mProjectId.ToString(); 
				audit.mNewValue = purchaseorder.mProjectId.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mDepartmentId != purchaseorderOld.mDepartmentId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "department_id"; 
				audit.mOldValue = purchaseorderOld.mDepartmentId.ToString(); 
				audit.mNewValue = purchaseorder.mDepartmentId.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mNotedById != purchaseorderOld.mNotedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "noted_by_id"; 
				audit.mOldValue = purchaseorderOld.mNotedById.ToString(); 
				audit.mNewValue = purchaseorder.mNotedById.ToString(); 
				auditCollection.Add(audit);
				// Noting follows the same positive-id rule and message pattern as checking and
				// approving.
				if (purchaseorder.mNotedById > 0)
					NotificationLogsDB.SaveNotif(purchaseorder.mUserId, purchaseorder.mId, purchaseorderOld.mNumber + " " + NotificationLogsMessages.transaction_noted, Modules.PurchaseOrder.ToString(), NotificationLogsMessages.transaction);
			}
			if (purchaseorder.mWithQuote != purchaseorderOld.mWithQuote)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "with_quote"; 
				audit.mOldValue = purchaseorderOld.mWithQuote.ToString(); 
				audit.mNewValue = purchaseorder.mWithQuote.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mSubjectForEmail != purchaseorderOld.mSubjectForEmail)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "subject_for_email"; 
				audit.mOldValue = purchaseorderOld.mSubjectForEmail.ToString(); 
				audit.mNewValue = purchaseorder.mSubjectForEmail.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mNotes != purchaseorderOld.mNotes)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "notes"; 
				audit.mOldValue = purchaseorderOld.mNotes.ToString(); 
				audit.mNewValue = purchaseorder.mNotes.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mGoodThruDate != purchaseorderOld.mGoodThruDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "good_thru_date"; 
				audit.mOldValue = purchaseorderOld.mGoodThruDate.ToString(); 
				audit.mNewValue = purchaseorder.mGoodThruDate.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mPrNumber != purchaseorderOld.mPrNumber)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "pr_number"; 
				audit.mOldValue = purchaseorderOld.mPrNumber.ToString(); 
				audit.mNewValue = purchaseorder.mPrNumber.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mCanvassNo != purchaseorderOld.mCanvassNo)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "canvass_no"; 
				audit.mOldValue = purchaseorderOld.mCanvassNo.ToString(); 
				audit.mNewValue = purchaseorder.mCanvassNo.ToString(); 
				auditCollection.Add(audit);
			}
			if (purchaseorder.mDisapprovedById != purchaseorderOld.mDisapprovedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "disapproved_by_id"; 
				audit.mOldValue = purchaseorderOld.mDisapprovedById.ToString(); 
				audit.mNewValue = purchaseorder.mDisapprovedById.ToString(); 
				auditCollection.Add(audit);
				// Unlike the other sign-offs, the disapproval message is built inline and appends
				// the new record's mDisapprovedRemarks. The notice therefore shows the remarks
				// saved with this edit, even though their own audit entry is added after this one.
				if (purchaseorder.mDisapprovedById > 0)
					NotificationLogsDB.SaveNotif(purchaseorder.mUserId, purchaseorder.mId, purchaseorderOld.mNumber + " has been disapproved.\n Remarks: " + purchaseorder.mDisapprovedRemarks, Modules.PurchaseOrder.ToString(), NotificationLogsMessages.transaction);
			}
			// This check comes after disapproved_by_id, so when both change in one edit the
			// disapprover entry is listed first and the remarks entry second.
			if (purchaseorder.mDisapprovedRemarks != purchaseorderOld.mDisapprovedRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorder);
				audit.mField = "disapproved_remarks"; 
				audit.mOldValue = purchaseorderOld.mDisapprovedRemarks.ToString(); 
				audit.mNewValue = purchaseorder.mDisapprovedRemarks.ToString(); 
				auditCollection.Add(audit);
			}
			// Callers get an empty collection rather than null when no field differs.
			return auditCollection;
		}
		/// <summary>
		/// Fills the shared part of an entry from the new record: user id and name, table id, row
		/// id and action. It sets only these five members, so the per-field members assigned after
		/// the call are not affected by the order of the two steps.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PurchaseOrder purchaseorder)
		{
			audit.mUserId = purchaseorder.mUserId;
			audit.mUserFullName = purchaseorder.mUserFullName;
			// The table enum goes through int and is narrowed to short for mTableId, so its value
			// has to fit in a short.
			audit.mTableId = (short)(int) Lookup.Tables.PURCHASE_ORDER ; 
			audit.mRowId = purchaseorder.mId;
			// Every entry from this class is tagged as an update; the action enum is narrowed
			// through int to a byte.
			audit.mActionId = (byte)(int)Vellaza.Solrenex.BusinessEntities.Actions.UPDATE;
		}
	}
}
