/*
 * Tracks changes to a purchase order print detail: the order it belongs to, when it was printed,
 * the print count, who printed it and its status. Audit compares the new and old objects field by
 * field. For every difference it adds an entry that LoadCommonData stamps and that holds the
 * column name and both values as text. An unchanged object gives an empty collection.
 */
using System.Data.SqlClient;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	public class PurchaseOrderPrintDetailAudit
	{
		/// <summary>
		/// Both arguments must be non-null. For example, if printed_count goes from 1 to 2 and
		/// datetime_printed also changes, the result holds two entries: datetime_printed first,
		/// then printed_count with old text 1 and new text 2.
		/// </summary>
		public static AuditCollection Audit(PurchaseOrderPrintDetail purchaseorderprintdetail, PurchaseOrderPrintDetail purchaseorderprintdetailOld)
		{
			AuditCollection audits = new AuditCollection();
			Audit audit = new Audit();

			if(purchaseorderprintdetail.mPurchaseOrderId != purchaseorderprintdetailOld.mPurchaseOrderId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderprintdetail);
				audit.mField = "purchase_order_id";
				audit.mOldValue = purchaseorderprintdetailOld.mPurchaseOrderId.ToString();
				audit.mNewValue = purchaseorderprintdetail.mPurchaseOrderId.ToString(); 
				audits.Add(audit);
			} 

			if(purchaseorderprintdetail.mDatetimePrinted != purchaseorderprintdetailOld.mDatetimePrinted)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderprintdetail);
				audit.mField = "datetime_printed";
				audit.mOldValue = purchaseorderprintdetailOld.mDatetimePrinted.ToString();
				audit.mNewValue = purchaseorderprintdetail.mDatetimePrinted.ToString(); 
				audits.Add(audit);
			} 

			if(purchaseorderprintdetail.mPrintedCount != purchaseorderprintdetailOld.mPrintedCount)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderprintdetail);
				audit.mField = "printed_count";
				audit.mOldValue = purchaseorderprintdetailOld.mPrintedCount.ToString();
				audit.mNewValue = purchaseorderprintdetail.mPrintedCount.ToString(); 
				audits.Add(audit);
			} 

			if(purchaseorderprintdetail.mPrintedBy != purchaseorderprintdetailOld.mPrintedBy)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderprintdetail);
				audit.mField = "printed_by";
				audit.mOldValue = purchaseorderprintdetailOld.mPrintedBy.ToString();
				audit.mNewValue = purchaseorderprintdetail.mPrintedBy.ToString(); 
				audits.Add(audit);
			} 

			if(purchaseorderprintdetail.mStatus != purchaseorderprintdetailOld.mStatus)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderprintdetail);
				audit.mField = "status";
				audit.mOldValue = purchaseorderprintdetailOld.mStatus.ToString();
				audit.mNewValue = purchaseorderprintdetail.mStatus.ToString(); 
				audits.Add(audit);
			} 

			return audits; 
		}

		/// <summary>
		/// Stamps the user, table, row id and Update action. The row id and user are taken from the
		/// new object, not the old one.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, PurchaseOrderPrintDetail purchaseorderprintdetail)
		{
			audit.mUserId = purchaseorderprintdetail.mUserId;
			audit.mUserFullName = purchaseorderprintdetail.mUserFullName;
			audit.mTableId = (int)Tables.syBa_PurchaseOrderPrintDetail;
			audit.mRowId = purchaseorderprintdetail.mId;
			audit.mActionId = (int)AuditAction.Update; 
		}
	}
}
