/*
 * Compares a new and an old ReturnToSupplierDetail on four fields and returns an Audit entry for
 * each that differs. Audit checks the fields in a fixed order. Each difference gets a fresh Audit,
 * a shared header from LoadCommonData, and the field key with both values as text. Calls share no
 * state.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class ReturnToSupplierDetailAudit
    {
        /// <summary>
        /// The new detail goes first and the old one second. An empty collection means none of the
        /// four fields changed.
        /// </summary>
        public static AuditCollection Audit(ReturnToSupplierDetail returntosupplierdetail, ReturnToSupplierDetail returntosupplierdetailOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // Example: if only mQuantity changed, exactly one entry with key quantity is returned.
            if (returntosupplierdetail.mReturnToSupplierId != returntosupplierdetailOld.mReturnToSupplierId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplierdetail);
                audit.mField = "return_to_supplier_id";
                audit.mOldValue = returntosupplierdetailOld.mReturnToSupplierId.ToString();
                audit.mNewValue = returntosupplierdetail.mReturnToSupplierId.ToString();
                audits.Add(audit);
            }
            if (returntosupplierdetail.mDebitMemoDetailId != returntosupplierdetailOld.mDebitMemoDetailId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplierdetail);
                audit.mField = "debit_memo_detail_id";
                audit.mOldValue = returntosupplierdetailOld.mDebitMemoDetailId.ToString();
                audit.mNewValue = returntosupplierdetail.mDebitMemoDetailId.ToString();
                audits.Add(audit);
            }
            if (returntosupplierdetail.mQuantity != returntosupplierdetailOld.mQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplierdetail);
                audit.mField = "quantity";
                // Values are stored in their ToString form, so the entry keeps the text, not a
                // number.
                audit.mOldValue = returntosupplierdetailOld.mQuantity.ToString();
                audit.mNewValue = returntosupplierdetail.mQuantity.ToString();
                audits.Add(audit);
            }
            if (returntosupplierdetail.mRemarks != returntosupplierdetailOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplierdetail);
                audit.mField = "remarks";
                audit.mOldValue = returntosupplierdetailOld.mRemarks.ToString();
                audit.mNewValue = returntosupplierdetail.mRemarks.ToString();
                audits.Add(audit);
            }

            return audits;
        }

        /// <summary>
        /// Fills user, table, row and action for each entry. The table id is this detail table's,
        /// so entries differ from ReturnToSupplierAudit's by mTableId.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ReturnToSupplierDetail returntosupplierdetail) {
            audit.mUserId = returntosupplierdetail.mUserId;
            audit.mUserFullName = returntosupplierdetail.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ReturnToSupplierDetail;
            audit.mRowId = (int)returntosupplierdetail.mId;
            // Always recorded as an update.
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
