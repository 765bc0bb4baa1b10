/*
 * Builds audit entries for a receipts materials inspection record by comparing the new and old
 * versions on status, remarks, recommendation, preparer and recommender. Each difference adds one
 * entry that LoadCommonData stamps and that carries the column name with the before and after
 * text. Only the remarks and recommendation values are guarded against null before conversion. If
 * nothing changed the result is an empty collection.
 */
using System.Data.SqlClient;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	public class ReceiptsAudit
	{
		/// <summary>
		/// Both objects must be non-null. A null on one side and an empty string on the other still
		/// count as a difference, since null never equals a non-null value. Such a pair produces an
		/// entry whose old and new text are both empty.
		/// </summary>
		public static AuditCollection Audit(Receipts receiptsmaterialsinspection, Receipts receiptsmaterialsinspectionOld)
		{
			AuditCollection audits = new AuditCollection();
			Audit audit = new Audit();

			if(receiptsmaterialsinspection.mStatus != receiptsmaterialsinspectionOld.mStatus)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receiptsmaterialsinspection);
				audit.mField = "status";
				audit.mOldValue = receiptsmaterialsinspectionOld.mStatus.ToString();
				audit.mNewValue = receiptsmaterialsinspection.mStatus.ToString(); 
				audits.Add(audit);
			} 

			// Text fields may be null on either side; a null is recorded as an empty string.
			if(receiptsmaterialsinspection.mRemarks != receiptsmaterialsinspectionOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receiptsmaterialsinspection);
				audit.mField = "remarks";
				audit.mOldValue = receiptsmaterialsinspectionOld.mRemarks == null ? "" : receiptsmaterialsinspectionOld.mRemarks.ToString();
				audit.mNewValue = receiptsmaterialsinspection.mRemarks == null ? "" : receiptsmaterialsinspection.mRemarks.ToString(); 
				audits.Add(audit);
			} 

			if(receiptsmaterialsinspection.mRecommendation != receiptsmaterialsinspectionOld.mRecommendation)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receiptsmaterialsinspection);
				audit.mField = "recommendation";
				audit.mOldValue = receiptsmaterialsinspectionOld.mRecommendation == null ? "" : receiptsmaterialsinspectionOld.mRecommendation.ToString();
				audit.mNewValue = receiptsmaterialsinspection.mRecommendation == null ? "" : receiptsmaterialsinspection.mRecommendation.ToString(); 
				audits.Add(audit);
			} 

			if(receiptsmaterialsinspection.mPreparedById != receiptsmaterialsinspectionOld.mPreparedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receiptsmaterialsinspection);
				audit.mField = "prepared_by_id";
				audit.mOldValue = receiptsmaterialsinspectionOld.mPreparedById.ToString();
				audit.mNewValue = receiptsmaterialsinspection.mPreparedById.ToString(); 
				audits.Add(audit);
			} 

			if(receiptsmaterialsinspection.mRecommendedById != receiptsmaterialsinspectionOld.mRecommendedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receiptsmaterialsinspection);
				// The recommender change is recorded under recommended_by, while the preparer
				// change uses prepared_by_id.
				audit.mField = "recommended_by";
				audit.mOldValue = receiptsmaterialsinspectionOld.mRecommendedById.ToString();
				audit.mNewValue = receiptsmaterialsinspection.mRecommendedById.ToString(); 
				audits.Add(audit);
			} 

			return audits; 
		}

		/// <summary>
		/// Stamps each entry with the user, the inspection table id, the new object's row id and
		/// the Update action.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, Receipts receiptsmaterialsinspection)
		{
			audit.mUserId = receiptsmaterialsinspection.mUserId;
			audit.mUserFullName = receiptsmaterialsinspection.mUserFullName;
			audit.mTableId = (int)Tables.syBa_ReceiptsMaterialsInspection;
			audit.mRowId = receiptsmaterialsinspection.mId;
			audit.mActionId = (int)AuditAction.Update; 
		}
	}
}
