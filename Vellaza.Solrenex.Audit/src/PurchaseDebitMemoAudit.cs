/*
 * Records field-level changes to a purchase debit memo header by comparing the new and old objects
 * across nine fields, from date and number through amount, particulars, preparer, remarks and the
 * post flag. Each differing field becomes one audit entry. LoadCommonData supplies its common
 * data: user, table, row id and update action. The column name and both values, as ToString text,
 * are set inline. An unchanged memo yields an empty collection, and entries appear in the order
 * the fields are checked.
 */
using System.Data.SqlClient;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	public class PurchaseDebitMemoAudit
	{
		/// <summary>
		/// Each comparison uses the field type's own != operator, so the type decides what counts
		/// as a change. Both objects must be non-null, and whenever a pair differs, ToString is
		/// called on both values. For example, if only amount and post change, the result holds two
		/// entries, amount first and then post.
		/// </summary>
		public static AuditCollection Audit(PurchaseDebitMemo purchasedebitmemo, PurchaseDebitMemo purchasedebitmemoOld)
		{
			AuditCollection audits = new AuditCollection();
			Audit audit = new Audit();

			if(purchasedebitmemo.mDate != purchasedebitmemoOld.mDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				// mField receives a fixed snake_case name rather than the property name, so
				// renaming a property does not change what is recorded.
				audit.mField = "date";
				audit.mOldValue = purchasedebitmemoOld.mDate.ToString();
				audit.mNewValue = purchasedebitmemo.mDate.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemo.mNumber != purchasedebitmemoOld.mNumber)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "number";
				audit.mOldValue = purchasedebitmemoOld.mNumber.ToString();
				audit.mNewValue = purchasedebitmemo.mNumber.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemo.mSupplierId != purchasedebitmemoOld.mSupplierId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "supplier_id";
				audit.mOldValue = purchasedebitmemoOld.mSupplierId.ToString();
				audit.mNewValue = purchasedebitmemo.mSupplierId.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemo.mPurchaseOrderId != purchasedebitmemoOld.mPurchaseOrderId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "purchase_order_id";
				audit.mOldValue = purchasedebitmemoOld.mPurchaseOrderId.ToString();
				audit.mNewValue = purchasedebitmemo.mPurchaseOrderId.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemo.mAmount != purchasedebitmemoOld.mAmount)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "amount";
				audit.mOldValue = purchasedebitmemoOld.mAmount.ToString();
				audit.mNewValue = purchasedebitmemo.mAmount.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemo.mParticulars != purchasedebitmemoOld.mParticulars)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "particulars";
				audit.mOldValue = purchasedebitmemoOld.mParticulars.ToString();
				audit.mNewValue = purchasedebitmemo.mParticulars.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemo.mPreparedById != purchasedebitmemoOld.mPreparedById)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "prepared_by_id";
				audit.mOldValue = purchasedebitmemoOld.mPreparedById.ToString();
				audit.mNewValue = purchasedebitmemo.mPreparedById.ToString(); 
				audits.Add(audit);
			} 
           
            if(purchasedebitmemo.mRemarks != purchasedebitmemoOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "remarks";
				audit.mOldValue = purchasedebitmemoOld.mRemarks.ToString();
				audit.mNewValue = purchasedebitmemo.mRemarks.ToString(); 
				audits.Add(audit);
			} 

			if(purchasedebitmemo.mPost != purchasedebitmemoOld.mPost)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchasedebitmemo);
				audit.mField = "post";
				audit.mOldValue = purchasedebitmemoOld.mPost.ToString();
				audit.mNewValue = purchasedebitmemo.mPost.ToString(); 
				audits.Add(audit);
			} 

			return audits; 
		}

		/// <summary>
		/// Every entry from this class is tagged with the debit memo table and the Update action.
		/// Nothing here produces entries for inserts or deletes.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PurchaseDebitMemo purchasedebitmemo)
		{
			audit.mUserId = purchasedebitmemo.mUserId;
			audit.mUserFullName = purchasedebitmemo.mUserFullName;
			audit.mTableId = (int)Tables.syBa_PurchaseDebitMemo;
			audit.mRowId = purchasedebitmemo.mId;
			audit.mActionId = (int)AuditAction.Update; 
		}
	}
}
