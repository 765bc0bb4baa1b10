/*
 * Compares an edited purchase credit memo detail with its earlier copy and builds one audit record
 * for each of five tracked fields whose values differ. Audit checks the fields in a fixed order.
 * For each difference it creates a new record, has LoadCommonData stamp it with the user, table,
 * row id and update action, then sets the column name and the before and after text. When nothing
 * changed the result is an empty collection rather than null.
 */
using System.Data.SqlClient;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	public class PurchaseCreditMemoDetailAudit
	{
		/// <summary>
		/// Both arguments must be non-null, because every tracked field is read from each of them.
		/// Entries come out in the order the fields are checked. For example, if quantity changes
		/// from 5 to 3 and nothing else changes, the result holds one entry with field quantity,
		/// old text 5 and new text 3.
		/// </summary>
		public static AuditCollection Audit(PurchaseCreditMemoDetail purchasecreditmemodetail, PurchaseCreditMemoDetail purchasecreditmemodetailOld)
		{
			AuditCollection audits = new AuditCollection();
			Audit audit = new Audit();

			if(purchasecreditmemodetail.mCreditMemoId != purchasecreditmemodetailOld.mCreditMemoId)
			{
				// A new instance for each change means that later assignments cannot alter an
				// entry already added to the collection.
				audit = new Audit();
				LoadCommonData(ref audit, purchasecreditmemodetail);
				audit.mField = "credit_memo_id";
				audit.mOldValue = purchasecreditmemodetailOld.mCreditMemoId.ToString();
				audit.mNewValue = purchasecreditmemodetail.mCreditMemoId.ToString(); 
				audits.Add(audit);
			} 

			if(purchasecreditmemodetail.mPurchaseOrderDetailId != purchasecreditmemodetailOld.mPurchaseOrderDetailId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasecreditmemodetail);
				audit.mField = "receiving_detail_id";
				audit.mOldValue = purchasecreditmemodetailOld.mPurchaseOrderDetailId.ToString();
				audit.mNewValue = purchasecreditmemodetail.mPurchaseOrderDetailId.ToString(); 
				audits.Add(audit);
			} 

			if(purchasecreditmemodetail.mQuantity != purchasecreditmemodetailOld.mQuantity)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasecreditmemodetail);
				audit.mField = "quantity";
				audit.mOldValue = purchasecreditmemodetailOld.mQuantity.ToString();
				audit.mNewValue = purchasecreditmemodetail.mQuantity.ToString(); 
				audits.Add(audit);
			} 

			if(purchasecreditmemodetail.mUnitPrice != purchasecreditmemodetailOld.mUnitPrice)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasecreditmemodetail);
				audit.mField = "price";
				audit.mOldValue = purchasecreditmemodetailOld.mUnitPrice.ToString();
				audit.mNewValue = purchasecreditmemodetail.mUnitPrice.ToString(); 
				audits.Add(audit);
			} 

			if(purchasecreditmemodetail.mRemarks != purchasecreditmemodetailOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasecreditmemodetail);
				audit.mField = "remarks";
				audit.mOldValue = purchasecreditmemodetailOld.mRemarks.ToString();
				audit.mNewValue = purchasecreditmemodetail.mRemarks.ToString(); 
				audits.Add(audit);
			} 

			return audits; 
		}

		/// <summary>
		/// The user and row id come only from the new object. Because audit is passed by ref, these
		/// assignments reach the caller's variable whether Audit is a class or a struct.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PurchaseCreditMemoDetail purchasecreditmemodetail)
		{
			audit.mUserId = purchasecreditmemodetail.mUserId;
			audit.mUserFullName = purchasecreditmemodetail.mUserFullName;
			audit.mTableId = (int)Tables.syBa_PurchaseCreditMemoDetail;
			audit.mRowId = purchasecreditmemodetail.mId;
			audit.mActionId = (int)AuditAction.Update; 
		}
	}
}
