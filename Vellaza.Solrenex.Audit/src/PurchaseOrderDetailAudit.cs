/*
 * Builds a field-level change log for a purchase order detail by comparing an edited entity with
 * its previous state. Audit walks a fixed list of members in order. For each member whose new
 * value differs from the old, it creates a record and has LoadCommonData stamp it with the editor,
 * table, row and Update action. It then sets a column-style field name and the old and new values
 * as strings. Nothing is persisted here: the caller receives the collection, which is empty when
 * no compared member changed.
 */
using System.Xml.Serialization;

namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class PurchaseOrderDetailAudit
    {
        /// <summary>
        /// Both arguments are dereferenced by the first comparison, so neither may be null. Records
        /// are added in the same order as the checks below. Members that are not listed are never
        /// compared, so a newly added column needs its own block before its changes are audited.
        /// Example: if only mQuantity changes from 5 to 8, the result holds one record with field
        /// quantity, old value 5 and new value 8.
        /// </summary>
        public static AuditCollection Audit(PurchaseOrderDetail purchaseorderdetail, PurchaseOrderDetail purchaseorderdetailOld)
        {
			AuditCollection collection = new AuditCollection();
			Audit audit = new Audit();
			
			if (purchaseorderdetail.mPurchaseOrderId != purchaseorderdetailOld.mPurchaseOrderId)
			{
				// Each changed field gets a record of its own, so its field name and values stay
				// separate from the other entries in the collection.
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				// The field string follows the stored column naming rather than the member name,
				// and the two can differ. mVat is logged as vat_amount, mDiscount as
				// discount_amount and mPurchaseCharge as purchasecharge_amount, so readers of the
				// log must search by these strings.
				audit.mField = "purchase_order_id";
				audit.mOldValue = purchaseorderdetailOld.mPurchaseOrderId.ToString();
				audit.mNewValue = purchaseorderdetail.mPurchaseOrderId.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mPurchaseRequestDetailId != purchaseorderdetailOld.mPurchaseRequestDetailId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "purchase_request_detail_id";
				audit.mOldValue = purchaseorderdetailOld.mPurchaseRequestDetailId.ToString();
				audit.mNewValue = purchaseorderdetail.mPurchaseRequestDetailId.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mProductId != purchaseorderdetailOld.mProductId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "product_id";
				audit.mOldValue = purchaseorderdetailOld.mProductId.ToString();
				audit.mNewValue = purchaseorderdetail.mProductId.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mQuantity != purchaseorderdetailOld.mQuantity)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "quantity";
				audit.mOldValue = purchaseorderdetailOld.mQuantity.ToString();
				audit.mNewValue = purchaseorderdetail.mQuantity.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mAllowance != purchaseorderdetailOld.mAllowance)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "allowance";
				audit.mOldValue = purchaseorderdetailOld.mAllowance.ToString();
				audit.mNewValue = purchaseorderdetail.mAllowance.ToString();
				 collection.Add(audit);
			}

			// Several changes in one edit produce several records. If price goes from 100 to 120
			// and mVat from 12 to 14.4, the collection holds a price record followed by a
			// vat_amount record, and both carry the same user, table and row id.
			if (purchaseorderdetail.mPrice != purchaseorderdetailOld.mPrice)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "price";
				audit.mOldValue = purchaseorderdetailOld.mPrice.ToString();
				audit.mNewValue = purchaseorderdetail.mPrice.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mVat != purchaseorderdetailOld.mVat)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "vat_amount";
				audit.mOldValue = purchaseorderdetailOld.mVat.ToString();
				audit.mNewValue = purchaseorderdetail.mVat.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mDiscount != purchaseorderdetailOld.mDiscount)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "discount_amount";
				audit.mOldValue = purchaseorderdetailOld.mDiscount.ToString();
				audit.mNewValue = purchaseorderdetail.mDiscount.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mPurchaseCharge != purchaseorderdetailOld.mPurchaseCharge)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "purchasecharge_amount";
				audit.mOldValue = purchaseorderdetailOld.mPurchaseCharge.ToString();
				audit.mNewValue = purchaseorderdetail.mPurchaseCharge.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mRemarks != purchaseorderdetailOld.mRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "remarks";
				audit.mOldValue = purchaseorderdetailOld.mRemarks.ToString();
				audit.mNewValue = purchaseorderdetail.mRemarks.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mIsClose != purchaseorderdetailOld.mIsClose)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "is_close";
				audit.mOldValue = purchaseorderdetailOld.mIsClose.ToString();
				audit.mNewValue = purchaseorderdetail.mIsClose.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mClosedBy != purchaseorderdetailOld.mClosedBy)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "closed_by";
				// For closed_by, the null-conditional operator with ?? turns a null value on
				// either side into an empty string instead of calling ToString on it.
				audit.mOldValue = purchaseorderdetailOld.mClosedBy?.ToString() ?? "";
				audit.mNewValue = purchaseorderdetail.mClosedBy?.ToString() ?? "";
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mClosedDate != purchaseorderdetailOld.mClosedDate)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "closed_date";
				audit.mOldValue = purchaseorderdetailOld.mClosedDate.ToString();
				audit.mNewValue = purchaseorderdetail.mClosedDate.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mClosedRemarks != purchaseorderdetailOld.mClosedRemarks)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "closed_remarks";
				// Closed remarks use the same handling, so a null on either side is logged as an
				// empty string.
				audit.mOldValue = purchaseorderdetailOld.mClosedRemarks?.ToString() ?? "";
				audit.mNewValue = purchaseorderdetail.mClosedRemarks?.ToString() ?? "";
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mNetAmountVat != purchaseorderdetailOld.mNetAmountVat)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "net_amount_vat";
				audit.mOldValue = purchaseorderdetailOld.mNetAmountVat.ToString();
				audit.mNewValue = purchaseorderdetail.mNetAmountVat.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mNetOfDiscount != purchaseorderdetailOld.mNetOfDiscount)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "net_of_discount";
				audit.mOldValue = purchaseorderdetailOld.mNetOfDiscount.ToString();
				audit.mNewValue = purchaseorderdetail.mNetOfDiscount.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mPurchaseChargeId != purchaseorderdetailOld.mPurchaseChargeId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "purchasecharge_id";
				audit.mOldValue = purchaseorderdetailOld.mPurchaseChargeId.ToString();
				audit.mNewValue = purchaseorderdetail.mPurchaseChargeId.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mRrQuantity != purchaseorderdetailOld.mRrQuantity)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "rr_quantity";
				audit.mOldValue = purchaseorderdetailOld.mRrQuantity.ToString();
				audit.mNewValue = purchaseorderdetail.mRrQuantity.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mPurchaseRequestId != purchaseorderdetailOld.mPurchaseRequestId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "purchase_request_id";
				audit.mOldValue = purchaseorderdetailOld.mPurchaseRequestId.ToString();
				audit.mNewValue = purchaseorderdetail.mPurchaseRequestId.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mAtcCodeId != purchaseorderdetailOld.mAtcCodeId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "atc_code_id";
				audit.mOldValue = purchaseorderdetailOld.mAtcCodeId.ToString();
				audit.mNewValue = purchaseorderdetail.mAtcCodeId.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mCanvassDetailId != purchaseorderdetailOld.mCanvassDetailId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "canvass_detail_id";
				audit.mOldValue = purchaseorderdetailOld.mCanvassDetailId.ToString();
				audit.mNewValue = purchaseorderdetail.mCanvassDetailId.ToString();
				 collection.Add(audit);
			}

			if (purchaseorderdetail.mCanvassDetailSupplierId != purchaseorderdetailOld.mCanvassDetailSupplierId)
			{
				audit = new Audit();
				LoadCommonData(ref audit, purchaseorderdetail);
				audit.mField = "canvass_detail_supplier_id";
				audit.mOldValue = purchaseorderdetailOld.mCanvassDetailSupplierId.ToString();
				audit.mNewValue = purchaseorderdetail.mCanvassDetailSupplierId.ToString();
				 collection.Add(audit);
			}

            // When nothing differs, the result is an empty collection rather than null, so callers
            // can iterate it without a null check.
            return collection;
        }

        /// <summary>
        /// Fills the fields shared by every record, taking all of them from the edited entity. The
        /// user recorded is the one on the new entity, and the row id is its mId, so the old
        /// entity's user and id are never read. The table and action enum values are narrowed to
        /// short and byte to fit the record's fields. Every record produced by this class is marked
        /// as an update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PurchaseOrderDetail purchaseorderdetail)
        {
            audit.mUserId = purchaseorderdetail.mUserId; 
            audit.mUserFullName = purchaseorderdetail.mUserFullName;
			audit.mTableId = (short)Tables.syBa_PurchaseOrderDetail;
			audit.mRowId = purchaseorderdetail.mId;
			audit.mActionId = (byte)AuditAction.Update;
        }
    }
}
