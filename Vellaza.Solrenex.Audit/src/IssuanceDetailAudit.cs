/*
 * Compares a new and an old IssuanceDetail value by value and returns an AuditCollection with one
 * Audit entry for each of seven tracked values that differ. Audit runs the checks in a fixed
 * order. For each mismatch it creates an entry, has LoadCommonData stamp the user, table, row and
 * action on it, and then sets the field label and the old and new values as text. The class keeps
 * no state between calls.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    public class IssuanceDetailAudit
    {
        static public AuditCollection Audit(IssuanceDetail issuancedetail, IssuanceDetail issuancedetailOld)
        {
            // Starts as a new collection, so when no tracked value differs the caller gets an
            // empty collection back rather than null.
            AuditCollection itemAudit = new AuditCollection();
            Audit auditItem = new Audit();

            // Both arguments must be non-null, because this first comparison already reads members
            // of each. Entries are appended in the order of these checks, so if both product and
            // quantity change, the product_id entry comes before the quantity entry.
            if (issuancedetail.mIssuanceId != issuancedetailOld.mIssuanceId)
            {
                auditItem = new Audit();
                // LoadCommonData sets none of mField, mOldValue or mNewValue, so stamping the
                // shared data before the per-field values does not overwrite them.
                LoadCommonData(ref auditItem, issuancedetail);
                auditItem.mField = "issuance_id";
                auditItem.mOldValue = issuancedetailOld.mIssuanceId.ToString();
                auditItem.mNewValue = issuancedetail.mIssuanceId.ToString();
                itemAudit.Add(auditItem);
            }

            if (issuancedetail.mProductId != issuancedetailOld.mProductId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, issuancedetail);
                auditItem.mField = "product_id";
                auditItem.mOldValue = issuancedetailOld.mProductId.ToString();
                auditItem.mNewValue = issuancedetail.mProductId.ToString();
                itemAudit.Add(auditItem);
            }

            if (issuancedetail.mReceivingDetailId != issuancedetailOld.mReceivingDetailId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, issuancedetail);
                auditItem.mField = "receiving_detail_id";
                auditItem.mOldValue = issuancedetailOld.mReceivingDetailId.ToString();
                auditItem.mNewValue = issuancedetail.mReceivingDetailId.ToString();
                itemAudit.Add(auditItem);
            }

            if (issuancedetail.mRrNumber != issuancedetailOld.mRrNumber)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, issuancedetail);
                // The label stored is "receiving_number" while the compared member is mRrNumber,
                // so a search of the audit trail has to use this label text.
                auditItem.mField = "receiving_number";
                auditItem.mOldValue = issuancedetailOld.mRrNumber.ToString();
                auditItem.mNewValue = issuancedetail.mRrNumber.ToString();
                itemAudit.Add(auditItem);
            }

            if (issuancedetail.mJoMachine != issuancedetailOld.mJoMachine)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, issuancedetail);
                auditItem.mField = "jo_machine";
                auditItem.mOldValue = issuancedetailOld.mJoMachine.ToString();
                auditItem.mNewValue = issuancedetail.mJoMachine.ToString();
                itemAudit.Add(auditItem);
            }

            // Worked case: if quantity goes from 5 to 8 and nothing else changes, the result holds
            // one entry with mField "quantity", mOldValue the ToString text of 5 and mNewValue
            // that of 8.
            if (issuancedetail.mQuantity != issuancedetailOld.mQuantity)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, issuancedetail);
                auditItem.mField = "quantity";
                auditItem.mOldValue = issuancedetailOld.mQuantity.ToString();
                auditItem.mNewValue = issuancedetail.mQuantity.ToString();
                itemAudit.Add(auditItem);
            }

            if (issuancedetail.mRemarks != issuancedetailOld.mRemarks)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, issuancedetail);
                auditItem.mField = "remarks";
                auditItem.mOldValue = issuancedetailOld.mRemarks.ToString();
                auditItem.mNewValue = issuancedetail.mRemarks.ToString();
                itemAudit.Add(auditItem);
            }

            return itemAudit;
        }

        /// <summary>
        /// Fills the parts that every entry from this class shares. The user and row id are read
        /// from the new object only, so mId itself is never compared, and each entry is tagged with
        /// the update action.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, IssuanceDetail issuancedetail)
        {
            audit.mUserId = issuancedetail.mUserId;
            audit.mUserFullName = issuancedetail.mUserFullName;
            audit.mTableId = (short)clsEnumerator.Tables.ISSUANCE_DETAIL;
            audit.mRowId = issuancedetail.mId;
            audit.mActionId = (byte)clsEnumerator.AuditAction.UPDATE;
        }
    }
}
