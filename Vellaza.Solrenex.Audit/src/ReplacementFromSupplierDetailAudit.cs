/*
 * Produces an Audit entry for each of four ReplacementFromSupplierDetail fields that differ
 * between a new and an old version. Audit tests the fields one by one in a fixed order. For each
 * difference it creates a fresh Audit, lets LoadCommonData set the common header, then adds the
 * field key with both values as text. Each call builds its own collection and keeps no state.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class ReplacementFromSupplierDetailAudit
    {
        /// <summary>
        /// The new version goes first and the old one second. If all four fields match, an empty
        /// collection is returned.
        /// </summary>
        public static AuditCollection Audit(ReplacementFromSupplierDetail replacementfromsupplierdetail, ReplacementFromSupplierDetail replacementfromsupplierdetailOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // Example: if mReason and mIsDelivered both changed, the result has two entries,
            // reason then is_delivered.
            if (replacementfromsupplierdetail.mReplacementFromSupplierId != replacementfromsupplierdetailOld.mReplacementFromSupplierId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplierdetail);
                audit.mField = "replacement_from_supplier_id";
                audit.mOldValue = replacementfromsupplierdetailOld.mReplacementFromSupplierId.ToString();
                audit.mNewValue = replacementfromsupplierdetail.mReplacementFromSupplierId.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplierdetail.mReturnToSupplierDetailId != replacementfromsupplierdetailOld.mReturnToSupplierDetailId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplierdetail);
                audit.mField = "return_to_supplier_detail_id";
                audit.mOldValue = replacementfromsupplierdetailOld.mReturnToSupplierDetailId.ToString();
                audit.mNewValue = replacementfromsupplierdetail.mReturnToSupplierDetailId.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplierdetail.mReason != replacementfromsupplierdetailOld.mReason)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplierdetail);
                audit.mField = "reason";
                audit.mOldValue = replacementfromsupplierdetailOld.mReason.ToString();
                audit.mNewValue = replacementfromsupplierdetail.mReason.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplierdetail.mIsDelivered != replacementfromsupplierdetailOld.mIsDelivered)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplierdetail);
                audit.mField = "is_delivered";
                // The flag is stored as its ToString text in both mOldValue and mNewValue.
                audit.mOldValue = replacementfromsupplierdetailOld.mIsDelivered.ToString();
                audit.mNewValue = replacementfromsupplierdetail.mIsDelivered.ToString();
                audits.Add(audit);
            }

            return audits;
        }

        /// <summary>
        /// Shared header for every entry of one call. Row id and user come from the new version,
        /// and the table id is this detail table's own.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ReplacementFromSupplierDetail replacementfromsupplierdetail) {
            audit.mUserId = replacementfromsupplierdetail.mUserId;
            audit.mUserFullName = replacementfromsupplierdetail.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ReplacementFromSupplierDetail;
            audit.mRowId = (int)replacementfromsupplierdetail.mId;
            // Every entry is marked as an update.
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
