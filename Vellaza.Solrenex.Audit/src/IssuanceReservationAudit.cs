/*
 * Builds the audit trail for an edited IssuanceReservation. Audit compares four values of the new
 * object with the old one. For each that differs, it adds an entry that LoadCommonData stamps with
 * the user, table, row and update action, plus the field label and both values as text. The result
 * is empty when nothing tracked differs.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    public class IssuanceReservationAudit
    {
        static public AuditCollection Audit(IssuanceReservation issuancereservation, IssuanceReservation issuancereservationOld)
        {
           AuditCollection itemAudit = new AuditCollection();
           Audit auditItem = new Audit();

            // Each check stands alone, so a reservation whose job order and quantity both changed
            // produces two entries, job_order_id first and then quantity. Neither argument may be
            // null.
            if (issuancereservation.mReceivingDetailId != issuancereservationOld.mReceivingDetailId)
            {
               auditItem = new Audit();
               LoadCommonData(ref auditItem,issuancereservation);
               auditItem.mField = "receiving_detail_id";
               auditItem.mOldValue = issuancereservationOld.mReceivingDetailId.ToString();
               auditItem.mNewValue = issuancereservation.mReceivingDetailId.ToString();
               itemAudit.Add(auditItem);
            }

            if (issuancereservation.mJobOrderId != issuancereservationOld.mJobOrderId)
            {
               auditItem = new Audit();
               LoadCommonData(ref auditItem,issuancereservation);
               auditItem.mField = "job_order_id";
               auditItem.mOldValue = issuancereservationOld.mJobOrderId.ToString();
               auditItem.mNewValue = issuancereservation.mJobOrderId.ToString();
               itemAudit.Add(auditItem);
            }

            if (issuancereservation.mQuantity != issuancereservationOld.mQuantity)
            {
               auditItem = new Audit();
               LoadCommonData(ref auditItem,issuancereservation);
               auditItem.mField = "quantity";
               auditItem.mOldValue = issuancereservationOld.mQuantity.ToString();
               auditItem.mNewValue = issuancereservation.mQuantity.ToString();
               itemAudit.Add(auditItem);
            }

            // Remarks are checked last, so a remarks entry, if present, is always the final item
            // in the returned collection.
            if (issuancereservation.mRemarks != issuancereservationOld.mRemarks)
            {
               auditItem = new Audit();
               LoadCommonData(ref auditItem,issuancereservation);
               auditItem.mField = "remarks";
               auditItem.mOldValue = issuancereservationOld.mRemarks.ToString();
               auditItem.mNewValue = issuancereservation.mRemarks.ToString();
               itemAudit.Add(auditItem);
            }

           return itemAudit;
        }

        /// <summary>
        /// The row id comes only from the new object's mId. The table id is fixed to the
        /// reservation table and cast to short to fit mTableId, and the update action is cast to
        /// byte for mActionId.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, IssuanceReservation issuancereservation)
        {
            audit.mUserId = issuancereservation.mUserId;
            audit.mUserFullName = issuancereservation.mUserFullName;
            audit.mTableId = (short)clsEnumerator.Tables.ISSUANCE_RESERVATION;
            audit.mRowId = issuancereservation.mId;
            audit.mActionId = (byte)clsEnumerator.AuditAction.UPDATE;
        }
    }
}
