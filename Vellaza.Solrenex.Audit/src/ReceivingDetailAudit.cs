/*
 * Records which columns of a receiving line changed in an edit by comparing the updated
 * ReceivingDetail with its earlier copy. Audit checks the fields in a fixed order. For each
 * difference it builds a new entry, stamped by LoadCommonData with the user, the receiving-detail
 * table id, the row id and the update action, plus the column label and the old and new values as
 * strings. Unlike the purchase-order audit it raises no notifications, so the returned collection
 * is its only output.
 */
using System.Linq;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
	using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

	/// <summary>
	///    Audit logic for table "ReceivingDetail".
	/// </summary>
	public class ReceivingDetailAudit
	{
		/// <summary>
		/// Both arguments must be non-null. The result is empty when no compared field differs, and
		/// otherwise lists one entry per change in the order below.
		/// </summary>
		public static AuditCollection Audit(ReceivingDetail receivingdetail, ReceivingDetail receivingdetailOld)  
		{
			AuditCollection auditCollection = new AuditCollection();
			Audit audit = new Audit();
			if (receivingdetail.mReceivingId != receivingdetailOld.mReceivingId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "receiving_id"; 
				audit.mOldValue = receivingdetailOld.mReceivingId.ToString(); 
				audit.mNewValue = receivingdetail.mReceivingId.ToString(); 
				auditCollection.Add(audit);
			}
			if (receivingdetail.mPurchaseOrderDetailId != receivingdetailOld.mPurchaseOrderDetailId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "purchase_order_detail_id"; 
				audit.mOldValue = receivingdetailOld.mPurchaseOrderDetailId.ToString(); 
				audit.mNewValue = receivingdetail.mPurchaseOrderDetailId.ToString(); 
				auditCollection.Add(audit);
			}
			if (receivingdetail.mProductId != receivingdetailOld.mProductId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "product_id"; 
				audit.mOldValue = receivingdetailOld.mProductId.ToString(); 
				audit.mNewValue = receivingdetail.mProductId.ToString(); 
				auditCollection.Add(audit);
			}
			// Example: a quantity edited from 5 to 8 adds one entry with mField "quantity", old
			// value "5" and new value "8".
			if (receivingdetail.mQuantity != receivingdetailOld.mQuantity)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "quantity"; 
				audit.mOldValue = receivingdetailOld.mQuantity.ToString(); 
				audit.mNewValue = receivingdetail.mQuantity.ToString(); 
				auditCollection.Add(audit);
			}
			if (receivingdetail.mPrice != receivingdetailOld.mPrice)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "price"; 
				audit.mOldValue = receivingdetailOld.mPrice.ToString(); 
				audit.mNewValue = receivingdetail.mPrice.ToString(); 
				auditCollection.Add(audit);
			}
			if (receivingdetail.mUnitName != receivingdetailOld.mUnitName)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "unit_name"; 
				audit.mOldValue = receivingdetailOld.mUnitName.ToString(); 
				audit.mNewValue = receivingdetail.mUnitName.ToString(); 
				auditCollection.Add(audit);
			}
			if (receivingdetail.mProductName != receivingdetailOld.mProductName)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "product_name"; 
				audit.mOldValue = receivingdetailOld.mProductName.ToString(); 
				audit.mNewValue = receivingdetail.mProductName.ToString(); 
				auditCollection.Add(audit);
			}
			if (receivingdetail.mExpireDate != receivingdetailOld.mExpireDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				audit.mField = "expire_date"; 
				audit.mOldValue = receivingdetailOld.mExpireDate.ToString(); 
				audit.mNewValue = receivingdetail.mExpireDate.ToString(); 
				auditCollection.Add(audit);
			}
			if (receivingdetail.mDescription != receivingdetailOld.mDescription)
			{
				audit = new Audit();
				LoadCommonData(ref audit, receivingdetail);
				// Changes to mDescription are stored under the label "remarks", so the trail shows
				// no separate description column.
				audit.mField = "remarks"; 
				audit.mOldValue = receivingdetailOld.mDescription.ToString(); 
				audit.mNewValue = receivingdetail.mDescription.ToString(); 
				auditCollection.Add(audit);
			}
			return auditCollection;
		}
		/// <summary>
		/// Stamps the shared members from the new record, including its mId as the row id. It tags
		/// each entry from this class as an update on the receiving-detail table.
		/// </summary>
		private static void LoadCommonData(ref Audit audit, ReceivingDetail receivingdetail)
		{
			audit.mUserId = receivingdetail.mUserId;
			audit.mUserFullName = receivingdetail.mUserFullName;
			audit.mTableId = (short)(int) Lookup.Tables.RECEIVING_DETAIL; 
			audit.mRowId = receivingdetail.mId;
			audit.mActionId = (byte)(int)Vellaza.Solrenex.BusinessEntities.Actions.UPDATE;
		}
	}
}
