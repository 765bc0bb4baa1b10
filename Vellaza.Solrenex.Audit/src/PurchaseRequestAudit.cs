/*
 * Produces change records for a purchase request by comparing its edited state with the previous
 * one. Each differing member yields a record that LoadCommonData stamps, carrying a field name and
 * the old and new values. The comparison is not free of side effects: when the checked-by
 * reference changes to a positive id, a notification log entry is saved immediately. The
 * collection is returned to the caller and is empty when no compared member differs.
 */
using System.Xml.Serialization;

namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class PurchaseRequestAudit
    {
        /// <summary>
        /// Neither argument may be null, since both are read by the first comparison. The
        /// notification is saved while the comparison runs. Running Audit twice on the same pair
        /// therefore saves it twice, and it is written whatever the caller later does with the
        /// returned collection.
        /// </summary>
        public static AuditCollection Audit(PurchaseRequest qpurchaseRequest, PurchaseRequest qpurchaseRequestOld)
        {
			AuditCollection collection = new AuditCollection();
			Audit audit = new Audit();
			
			if (qpurchaseRequest.mDate != qpurchaseRequestOld.mDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "date";
				audit.mOldValue = qpurchaseRequestOld.mDate.ToString();
				audit.mNewValue = qpurchaseRequest.mDate.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mDateRequired != qpurchaseRequestOld.mDateRequired)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "date_required";
				audit.mOldValue = qpurchaseRequestOld.mDateRequired.ToString();
				audit.mNewValue = qpurchaseRequest.mDateRequired.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mCanvassId != qpurchaseRequestOld.mCanvassId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "canvass_id";
				audit.mOldValue = qpurchaseRequestOld.mCanvassId.ToString();
				audit.mNewValue = qpurchaseRequest.mCanvassId.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mRequestedById != qpurchaseRequestOld.mRequestedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "requested_by_id";
				audit.mOldValue = qpurchaseRequestOld.mRequestedById.ToString();
				audit.mNewValue = qpurchaseRequest.mRequestedById.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mDepartmentById != qpurchaseRequestOld.mDepartmentById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "department_by_id";
				audit.mOldValue = qpurchaseRequestOld.mDepartmentById.ToString();
				audit.mNewValue = qpurchaseRequest.mDepartmentById.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mDivisionById != qpurchaseRequestOld.mDivisionById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "division_by_id";
				audit.mOldValue = qpurchaseRequestOld.mDivisionById.ToString();
				audit.mNewValue = qpurchaseRequest.mDivisionById.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mSectionById != qpurchaseRequestOld.mSectionById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "section_by_id";
				audit.mOldValue = qpurchaseRequestOld.mSectionById.ToString();
				audit.mNewValue = qpurchaseRequest.mSectionById.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mPreparedById != qpurchaseRequestOld.mPreparedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "prepared_by_id";
				audit.mOldValue = qpurchaseRequestOld.mPreparedById.ToString();
				audit.mNewValue = qpurchaseRequest.mPreparedById.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mCheckedById != qpurchaseRequestOld.mCheckedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "checked_by_id";
				audit.mOldValue = qpurchaseRequestOld.mCheckedById.ToString();
				audit.mNewValue = qpurchaseRequest.mCheckedById.ToString();
				 collection.Add(audit);
                // The notification is saved only when the new checker id is positive. Clearing the
                // checker to 0 still yields the audit record but no notification. It is saved
                // under the new entity's user id and row id. Its message is the old entity's
                // mNumber, a space, and the transaction_checked text, and the module is passed as
                // the name of the PurchaseRequest enum member.
                if (qpurchaseRequest.mCheckedById > 0)
                    Vellaza.Solrenex.Dal.NotificationLogsDB.SaveNotif(qpurchaseRequest.mUserId, qpurchaseRequest.mId, string.Format("{0} {1}", qpurchaseRequestOld.mNumber, NotificationLogsMessages.transaction_checked), Modules.PurchaseRequest.ToString(), NotificationLogsMessages.transaction);
            }

			// Approval and receipt changes are only recorded in the collection; unlike the
			// checked-by block, they save no notification.
			if (qpurchaseRequest.mApprovedById != qpurchaseRequestOld.mApprovedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "approved_by_id";
				audit.mOldValue = qpurchaseRequestOld.mApprovedById.ToString();
				audit.mNewValue = qpurchaseRequest.mApprovedById.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mReceivedById != qpurchaseRequestOld.mReceivedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "received_by_id";
				audit.mOldValue = qpurchaseRequestOld.mReceivedById.ToString();
				audit.mNewValue = qpurchaseRequest.mReceivedById.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mPurpose != qpurchaseRequestOld.mPurpose)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "purpose";
				// Purpose is assigned directly without ToString. A null purpose is therefore kept
				// as null in the record rather than being converted.
				audit.mOldValue = qpurchaseRequestOld.mPurpose;
				audit.mNewValue = qpurchaseRequest.mPurpose;
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mPost != qpurchaseRequestOld.mPost)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "post";
				audit.mOldValue = qpurchaseRequestOld.mPost.ToString();
				audit.mNewValue = qpurchaseRequest.mPost.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mRsmRefId != qpurchaseRequestOld.mRsmRefId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "rsm_ref_id";
				audit.mOldValue = qpurchaseRequestOld.mRsmRefId.ToString();
				audit.mNewValue = qpurchaseRequest.mRsmRefId.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mProjectId != qpurchaseRequestOld.mProjectId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "project_id";
				audit.mOldValue = qpurchaseRequestOld.mProjectId.ToString();
				audit.mNewValue = qpurchaseRequest.mProjectId.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mSupplierId != qpurchaseRequestOld.mSupplierId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "supplier_id";
				audit.mOldValue = qpurchaseRequestOld.mSupplierId.ToString();
				audit.mNewValue = qpurchaseRequest.mSupplierId.ToString();
				 collection.Add(audit);
			}

			if (qpurchaseRequest.mPaymentTerms != qpurchaseRequestOld.mPaymentTerms)
			{
				audit = new Audit();
				LoadCommonData(ref audit, qpurchaseRequest);
				audit.mField = "payment_terms";
				audit.mOldValue = qpurchaseRequestOld.mPaymentTerms.ToString();
				audit.mNewValue = qpurchaseRequest.mPaymentTerms.ToString();
				 collection.Add(audit);
			}

            // The result is never null; an unchanged request gives an empty collection.
            return collection;
        }

        /// <summary>
        /// Copies the shared record data from the edited request: its user id and full name, and
        /// its mId as the row id. The table id and Update action are cast down to the short and
        /// byte the record stores, so every record from this class is marked as an update to the
        /// purchase request table.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PurchaseRequest qpurchaseRequest)
        {
            audit.mUserId = qpurchaseRequest.mUserId; 
            audit.mUserFullName = qpurchaseRequest.mUserFullName;
			audit.mTableId = (short)Tables.syBa_PurchaseRequest;
			audit.mRowId = qpurchaseRequest.mId;
			audit.mActionId = (byte)AuditAction.Update;
        }
    }
}
