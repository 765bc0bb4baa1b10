/*
 * Turns the differences between two ReturnToSupplier versions into Audit entries, one for each of
 * six tracked fields that changed. Audit compares the fields in a fixed order. For each change it
 * builds a new Audit, fills the common header through LoadCommonData, and sets the field key and
 * both values rendered by ToString. No state outlives a call.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class ReturnToSupplierAudit
    {
        /// <summary>
        /// The current object is the first argument and the earlier one the second. The collection
        /// is empty when the six fields all match.
        /// </summary>
        public static AuditCollection Audit(ReturnToSupplier returntosupplier, ReturnToSupplier returntosupplierOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // Each comparison is independent. For example, changing mPurchaseOrderNo and mRemarks
            // together yields two entries, purchase_order_no before remarks.
            if (returntosupplier.mDate != returntosupplierOld.mDate)
            {
                // A new Audit per changed field keeps entries from sharing a key or values.
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplier);
                audit.mField = "date";
                audit.mOldValue = returntosupplierOld.mDate.ToString();
                audit.mNewValue = returntosupplier.mDate.ToString();
                audits.Add(audit);
            }
            if (returntosupplier.mPurchaseOrderNo != returntosupplierOld.mPurchaseOrderNo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplier);
                audit.mField = "purchase_order_no";
                // Only the ToString text of each value is kept in the entry.
                audit.mOldValue = returntosupplierOld.mPurchaseOrderNo.ToString();
                audit.mNewValue = returntosupplier.mPurchaseOrderNo.ToString();
                audits.Add(audit);
            }
            if (returntosupplier.mPurchaseOrderDate != returntosupplierOld.mPurchaseOrderDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplier);
                audit.mField = "purchase_order_date";
                audit.mOldValue = returntosupplierOld.mPurchaseOrderDate.ToString();
                audit.mNewValue = returntosupplier.mPurchaseOrderDate.ToString();
                audits.Add(audit);
            }
            if (returntosupplier.mDebitMemoId != returntosupplierOld.mDebitMemoId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplier);
                audit.mField = "debit_memo_id";
                audit.mOldValue = returntosupplierOld.mDebitMemoId.ToString();
                audit.mNewValue = returntosupplier.mDebitMemoId.ToString();
                audits.Add(audit);
            }
            if (returntosupplier.mRemarks != returntosupplierOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplier);
                audit.mField = "remarks";
                audit.mOldValue = returntosupplierOld.mRemarks.ToString();
                audit.mNewValue = returntosupplier.mRemarks.ToString();
                audits.Add(audit);
            }
            if (returntosupplier.mPost != returntosupplierOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, returntosupplier);
                audit.mField = "post";
                audit.mOldValue = returntosupplierOld.mPost.ToString();
                audit.mNewValue = returntosupplier.mPost.ToString();
                audits.Add(audit);
            }

            // The entries come back in check order.
            return audits;
        }

        /// <summary>
        /// Sets the fields common to every entry. The table id marks ReturnToSupplier, the row
        /// comes from mId converted to int, and the action is always Update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ReturnToSupplier returntosupplier) {
            // The user is taken from the new version of the object, not the old one.
            audit.mUserId = returntosupplier.mUserId;
            audit.mUserFullName = returntosupplier.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ReturnToSupplier;
            audit.mRowId = (int)returntosupplier.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
