/*
 * Produces audit entries for a purchase debit memo detail line by comparing the new and old
 * versions on four fields: parent memo id, receiving detail id, quantity and remarks. Each field
 * that differs adds one entry. LoadCommonData stamps that entry with the user, the detail table,
 * the row id and the update action, and the entry carries the before and after ToString text. If
 * nothing differs the collection is empty.
 */
using System.Data.SqlClient;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	public class PurchaseDebitMemoDetailAudit
	{
		/// <summary>
		/// Both versions must be non-null. The recorded row id is the new object's mId, so the two
		/// objects are expected to describe the same row.
		/// </summary>
		public static AuditCollection Audit(PurchaseDebitMemoDetail purchasedebitmemodetail, PurchaseDebitMemoDetail purchasedebitmemodetailOld)
		{
			AuditCollection audits = new AuditCollection();
			Audit audit = new Audit();

			if(purchasedebitmemodetail.mDebitMemoId != purchasedebitmemodetailOld.mDebitMemoId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemodetail);
				audit.mField = "debit_memo_id";
				audit.mOldValue = purchasedebitmemodetailOld.mDebitMemoId.ToString();
				audit.mNewValue = purchasedebitmemodetail.mDebitMemoId.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemodetail.mReceivingDetailId != purchasedebitmemodetailOld.mReceivingDetailId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemodetail);
				audit.mField = "receiving_detail_id";
				audit.mOldValue = purchasedebitmemodetailOld.mReceivingDetailId.ToString();
				audit.mNewValue = purchasedebitmemodetail.mReceivingDetailId.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemodetail.mQuantity != purchasedebitmemodetailOld.mQuantity)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemodetail);
				audit.mField = "quantity";
				audit.mOldValue = purchasedebitmemodetailOld.mQuantity.ToString();
				audit.mNewValue = purchasedebitmemodetail.mQuantity.ToString(); 
				audits.Add(audit);
			} 
           
            if(purchasedebitmemodetail.mRemarks != purchasedebitmemodetailOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemodetail);
				audit.mField = "remarks";
				audit.mOldValue = purchasedebitmemodetailOld.mRemarks.ToString();
				audit.mNewValue = purchasedebitmemodetail.mRemarks.ToString(); 
				audits.Add(audit);
			} 

			return audits; 
		}

		/// <summary>
		/// Applies the stamping shared by every entry. Passing audit by ref lets these values reach
		/// the caller's variable whatever kind of type Audit is.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PurchaseDebitMemoDetail purchasedebitmemodetail)
		{
			audit.mUserId = purchasedebitmemodetail.mUserId;
			audit.mUserFullName = purchasedebitmemodetail.mUserFullName;
			audit.mTableId = (int)Tables.syBa_PurchaseDebitMemoDetail;
			audit.mRowId = purchasedebitmemodetail.mId;
			audit.mActionId = (int)AuditAction.Update; 
		}
	}
}
