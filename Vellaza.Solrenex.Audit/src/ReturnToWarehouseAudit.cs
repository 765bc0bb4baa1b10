/*
 * Builds Audit entries for ReturnToWarehouse changes by comparing a new and an old version on
 * seven fields. Audit goes through the fields in a fixed order. For each one that differs, it
 * creates a fresh Audit, has LoadCommonData fill the header shared by all entries, and records the
 * field key with old and new values as text. The class holds no state, so each call returns an
 * independent collection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class ReturnToWarehouseAudit
    {
        /// <summary>
        /// Pass the updated object first and the previous one second; the user and row id are read
        /// only from the first. Matching inputs give an empty collection.
        /// </summary>
        public static AuditCollection Audit(ReturnToWarehouse returntowarehouse, ReturnToWarehouse returntowarehouseOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // Example: if mReturnById and mReceivedById both changed, two entries are returned,
            // return_by_id then received_by_id.
            if (returntowarehouse.mIssuanceId != returntowarehouseOld.mIssuanceId)
            {
                // A new Audit for each changed field stops the key or values of one entry from
                // appearing in another.
                audit = new Audit();
                LoadCommonData(ref audit, returntowarehouse);
                audit.mField = "issuance_id";
                audit.mOldValue = returntowarehouseOld.mIssuanceId.ToString();
                audit.mNewValue = returntowarehouse.mIssuanceId.ToString();
                audits.Add(audit);
            }
            // The four person-id checks (prepared, return, checked, received) are separate, so
            // changing several people at once gives one entry each.
            if (returntowarehouse.mPreparedById != returntowarehouseOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntowarehouse);
                audit.mField = "prepared_by_id";
                audit.mOldValue = returntowarehouseOld.mPreparedById.ToString();
                audit.mNewValue = returntowarehouse.mPreparedById.ToString();
                audits.Add(audit);
            }
            if (returntowarehouse.mReturnById != returntowarehouseOld.mReturnById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntowarehouse);
                audit.mField = "return_by_id";
                audit.mOldValue = returntowarehouseOld.mReturnById.ToString();
                audit.mNewValue = returntowarehouse.mReturnById.ToString();
                audits.Add(audit);
            }
            if (returntowarehouse.mCheckedById != returntowarehouseOld.mCheckedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntowarehouse);
                audit.mField = "checked_by_id";
                audit.mOldValue = returntowarehouseOld.mCheckedById.ToString();
                audit.mNewValue = returntowarehouse.mCheckedById.ToString();
                audits.Add(audit);
            }
            if (returntowarehouse.mReceivedById != returntowarehouseOld.mReceivedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntowarehouse);
                audit.mField = "received_by_id";
                audit.mOldValue = returntowarehouseOld.mReceivedById.ToString();
                audit.mNewValue = returntowarehouse.mReceivedById.ToString();
                audits.Add(audit);
            }
            if (returntowarehouse.mRemarks != returntowarehouseOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntowarehouse);
                audit.mField = "remarks";
                // Remarks, like every other field, are stored as their ToString text.
                audit.mOldValue = returntowarehouseOld.mRemarks.ToString();
                audit.mNewValue = returntowarehouse.mRemarks.ToString();
                audits.Add(audit);
            }
            if (returntowarehouse.mPost != returntowarehouseOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntowarehouse);
                audit.mField = "post";
                audit.mOldValue = returntowarehouseOld.mPost.ToString();
                audit.mNewValue = returntowarehouse.mPost.ToString();
                audits.Add(audit);
            }

            // The order of entries follows the order of the checks, ending with post.
            return audits;
        }

        /// <summary>
        /// Stamps the shared header on an entry: user from the new version, the ReturnToWarehouse
        /// table id, the row from mId as int, and the action fixed to Update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ReturnToWarehouse returntowarehouse) {
            audit.mUserId = returntowarehouse.mUserId;
            audit.mUserFullName = returntowarehouse.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ReturnToWarehouse;
            audit.mRowId = (int)returntowarehouse.mId;
            // Only updates are recorded here; each entry comes from a difference between two
            // versions.
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
