/*
 * Diffs two versions of a ReplacementFromSupplier across seven fields and collects an Audit entry
 * for each field that changed. Audit runs a fixed sequence of comparisons. Each hit produces a new
 * Audit whose shared header LoadCommonData fills before the field key and the old and new text are
 * set. Nothing is shared between calls, so each call stands alone and returns its own collection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class ReplacementFromSupplierAudit
    {
        /// <summary>
        /// Takes the updated object first and the stored one second; reversing them would swap
        /// mOldValue and mNewValue and attribute the change to the old snapshot's user and row.
        /// Identical inputs give an empty collection.
        /// </summary>
        public static AuditCollection Audit(ReplacementFromSupplier replacementfromsupplier, ReplacementFromSupplier replacementfromsupplierOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // Example: if only mDate and mPost differ, two entries come back, date first, then
            // post, each with identical header data.
            if (replacementfromsupplier.mDate != replacementfromsupplierOld.mDate)
            {
                // Each changed field gets its own Audit, so no key or value from the previous
                // entry leaks into this one.
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplier);
                audit.mField = "date";
                // The value is stored as its ToString text, so the entry records the rendered
                // form, not the typed value.
                audit.mOldValue = replacementfromsupplierOld.mDate.ToString();
                audit.mNewValue = replacementfromsupplier.mDate.ToString();
                audits.Add(audit);
            }
            // The snake_case key is what ends up in mField, so it, not the member name, identifies
            // the field in the stored entry.
            if (replacementfromsupplier.mReturnToSupplierId != replacementfromsupplierOld.mReturnToSupplierId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplier);
                audit.mField = "return_to_supplier_id";
                audit.mOldValue = replacementfromsupplierOld.mReturnToSupplierId.ToString();
                audit.mNewValue = replacementfromsupplier.mReturnToSupplierId.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplier.mPreparedById != replacementfromsupplierOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplier);
                audit.mField = "prepared_by_id";
                audit.mOldValue = replacementfromsupplierOld.mPreparedById.ToString();
                audit.mNewValue = replacementfromsupplier.mPreparedById.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplier.mCheckedById != replacementfromsupplierOld.mCheckedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplier);
                audit.mField = "checked_by_id";
                audit.mOldValue = replacementfromsupplierOld.mCheckedById.ToString();
                audit.mNewValue = replacementfromsupplier.mCheckedById.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplier.mApprovedById != replacementfromsupplierOld.mApprovedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplier);
                audit.mField = "approved_by_id";
                audit.mOldValue = replacementfromsupplierOld.mApprovedById.ToString();
                audit.mNewValue = replacementfromsupplier.mApprovedById.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplier.mRemarks != replacementfromsupplierOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplier);
                audit.mField = "remarks";
                audit.mOldValue = replacementfromsupplierOld.mRemarks.ToString();
                audit.mNewValue = replacementfromsupplier.mRemarks.ToString();
                audits.Add(audit);
            }
            if (replacementfromsupplier.mPost != replacementfromsupplierOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, replacementfromsupplier);
                audit.mField = "post";
                audit.mOldValue = replacementfromsupplierOld.mPost.ToString();
                audit.mNewValue = replacementfromsupplier.mPost.ToString();
                audits.Add(audit);
            }

            // The result is in check order: date, supplier link, the three person ids, remarks,
            // post.
            return audits;
        }

        /// <summary>
        /// Stamps user, table, row and action onto an entry. Its table id differs from the one in
        /// ReplacementFromSupplierDetailAudit, so entries from the two classes are told apart by
        /// mTableId as well as by row.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ReplacementFromSupplier replacementfromsupplier) {
            // User data comes from the new snapshot, so the change is attributed to whoever is on
            // the updated object.
            audit.mUserId = replacementfromsupplier.mUserId;
            audit.mUserFullName = replacementfromsupplier.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ReplacementFromSupplier;
            audit.mRowId = (int)replacementfromsupplier.mId;
            // The action is always Update; this class has no path that records inserts or deletes.
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
