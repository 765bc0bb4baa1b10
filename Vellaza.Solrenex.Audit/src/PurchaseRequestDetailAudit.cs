/*
 * Compares an edited purchase request detail with its earlier snapshot and turns each differing
 * column into an audit entry. Audit checks thirteen fields in a fixed order. For each one that
 * differs, it creates a new entry and has LoadCommonData stamp it with the user, table, row and
 * update action. It then sets the column name and the old and new values as text. Only differing
 * fields produce entries, so an unchanged pair yields an empty collection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class PurchaseRequestDetailAudit
    {
        /// <summary>
        /// Builds the change list for one row edit. Both arguments are dereferenced on every check,
        /// so neither may be null. Entries appear in the same order as the checks below. The shared
        /// user and row data come from the new snapshot, not the old one. Example: if quantity goes
        /// from 5 to 8 and nothing else differs, the result holds one entry with field "quantity",
        /// old value "5" and new value "8".
        /// </summary>
        public static AuditCollection Audit(PurchaseRequestDetail purchaserequestdetail, PurchaseRequestDetail purchaserequestdetailOld)
        {
            AuditCollection AuditCollection = new AuditCollection();
			Audit Audit = new Audit();
			
			// Each check compares the new value with the old using != and adds an entry only when
			// they differ. mField stores a column-style name such as "purchase_request_id", not
			// the property name.
			if (purchaserequestdetail.mPurchaseRequestId != purchaserequestdetailOld.mPurchaseRequestId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "purchase_request_id";
                Audit.mOldValue = purchaserequestdetailOld.mPurchaseRequestId.ToString();
                Audit.mNewValue = purchaserequestdetail.mPurchaseRequestId.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mCanvassDetailSupplierId != purchaserequestdetailOld.mCanvassDetailSupplierId)
            {
                // A new Audit is created for each changed field, so every entry gets its own field
                // name and before and after text.
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "canvass_detail_supplier_id";
                Audit.mOldValue = purchaserequestdetailOld.mCanvassDetailSupplierId.ToString();
                Audit.mNewValue = purchaserequestdetail.mCanvassDetailSupplierId.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mProductId != purchaserequestdetailOld.mProductId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "product_id";
                Audit.mOldValue = purchaserequestdetailOld.mProductId.ToString();
                Audit.mNewValue = purchaserequestdetail.mProductId.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mQuantity != purchaserequestdetailOld.mQuantity)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "quantity";
                Audit.mOldValue = purchaserequestdetailOld.mQuantity.ToString();
                Audit.mNewValue = purchaserequestdetail.mQuantity.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mRemarks != purchaserequestdetailOld.mRemarks)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "remarks";
                Audit.mOldValue = purchaserequestdetailOld.mRemarks.ToString();
                Audit.mNewValue = purchaserequestdetail.mRemarks.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mIsClose != purchaserequestdetailOld.mIsClose)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "is_close";
                Audit.mOldValue = purchaserequestdetailOld.mIsClose.ToString();
                Audit.mNewValue = purchaserequestdetail.mIsClose.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mClosedBy != purchaserequestdetailOld.mClosedBy)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "closed_by";
                // A null closer is written as an empty string rather than calling ToString on it.
                // A change from no closer to a closer therefore records "" as the old value.
                Audit.mOldValue = purchaserequestdetailOld.mClosedBy == null ? "" : purchaserequestdetailOld.mClosedBy.ToString(); 
                Audit.mNewValue = purchaserequestdetail.mClosedBy == null ? "" : purchaserequestdetail.mClosedBy.ToString(); 
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mClosedDate != purchaserequestdetailOld.mClosedDate)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "closed_date";
                Audit.mOldValue = purchaserequestdetailOld.mClosedDate.ToString();
                Audit.mNewValue = purchaserequestdetail.mClosedDate.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mClosedRemarks != purchaserequestdetailOld.mClosedRemarks)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "closed_remarks";
                // Uses the same null-to-empty handling as closed_by, so setting or clearing the
                // closing remarks still records an entry.
                Audit.mOldValue = purchaserequestdetailOld.mClosedRemarks == null ? "" : purchaserequestdetailOld.mClosedRemarks.ToString(); 
                Audit.mNewValue = purchaserequestdetail.mClosedRemarks == null ? "" : purchaserequestdetail.mClosedRemarks.ToString(); 
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mPoQuantity != purchaserequestdetailOld.mPoQuantity)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                // po_quantity is checked separately from quantity, so an edit that changes both
                // adds two entries.
                Audit.mField = "po_quantity";
                Audit.mOldValue = purchaserequestdetailOld.mPoQuantity.ToString();
                Audit.mNewValue = purchaserequestdetail.mPoQuantity.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mRsmDetailRefId != purchaserequestdetailOld.mRsmDetailRefId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "rsm_detail_ref_id";
                Audit.mOldValue = purchaserequestdetailOld.mRsmDetailRefId.ToString();
                Audit.mNewValue = purchaserequestdetail.mRsmDetailRefId.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mUnitId != purchaserequestdetailOld.mUnitId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "unit_id";
                Audit.mOldValue = purchaserequestdetailOld.mUnitId.ToString();
                Audit.mNewValue = purchaserequestdetail.mUnitId.ToString();
                AuditCollection.Add(Audit);
            }
            if (purchaserequestdetail.mProductName != purchaserequestdetailOld.mProductName)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, purchaserequestdetail);
                Audit.mField = "product_name";
                Audit.mOldValue = purchaserequestdetailOld.mProductName.ToString();
                Audit.mNewValue = purchaserequestdetail.mProductName.ToString();
                AuditCollection.Add(Audit);
            }
			
			// Returns an empty collection, not null, when no compared field differs.
			return AuditCollection;
        }

        /// <summary>
        /// Fills the fields every entry shares. The table id names the purchase request detail
        /// table and the row id is the detail's own id. The action is always an update, because
        /// this class only records changes between two versions of an existing row.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PurchaseRequestDetail purchaserequestdetail)
        {
            audit.mUserId = purchaserequestdetail.mUserId;
            audit.mUserFullName = purchaserequestdetail.mUserFullName;
            audit.mTableId = (int)Tables.syBa_PurchaseRequestDetail;
			audit.mRowId = purchaserequestdetail.mId;
			audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Data.ActionType.kUpdate;
        }
    }
}
