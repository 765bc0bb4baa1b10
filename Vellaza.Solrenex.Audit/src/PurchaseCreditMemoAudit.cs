/*
 * Builds the update audit trail for a purchase credit memo by comparing its new and old copies
 * across nine fields, from date and number through amount, remarks and post, checked in a fixed
 * order. Each differing field gets a new Audit that LoadCommonData stamps with the memo's user,
 * full name, row id, table and the Update action. Audit then sets the field name and the old and
 * new values as text. The returned collection holds between zero and nine entries, ordered as the
 * checks run, and nothing is stored here.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// Summary description for PurchaseCreditMemoAudit
    /// </summary>
    public class PurchaseCreditMemoAudit
    {
        /// <summary>
        /// Both memos must be non-null, since every check reads a field from each.
        /// </summary>
        public static AuditCollection Audit(PurchaseCreditMemo purchasecreditmemo, PurchaseCreditMemo purchasecreditmemoOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            #region Generated audit entries.

            // The date is logged through its default ToString, so if it is a DateTime the stored
            // text follows the current culture's date format.
            if (purchasecreditmemo.mDate != purchasecreditmemoOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "date";
                audit.mOldValue = purchasecreditmemoOld.mDate.ToString();
                audit.mNewValue = purchasecreditmemo.mDate.ToString();
                audits.Add(audit);
            }

            if (purchasecreditmemo.mNumber != purchasecreditmemoOld.mNumber)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "number";
                audit.mOldValue = purchasecreditmemoOld.mNumber.ToString();
                audit.mNewValue = purchasecreditmemo.mNumber.ToString();
                audits.Add(audit);
            }

            if (purchasecreditmemo.mSupplierId != purchasecreditmemoOld.mSupplierId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "supplier_id";
                audit.mOldValue = purchasecreditmemoOld.mSupplierId.ToString();
                audit.mNewValue = purchasecreditmemo.mSupplierId.ToString();
                audits.Add(audit);
            }

            if (purchasecreditmemo.mPurchaseOrderId != purchasecreditmemoOld.mPurchaseOrderId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "purchase_order_id";
                audit.mOldValue = purchasecreditmemoOld.mPurchaseOrderId.ToString();
                audit.mNewValue = purchasecreditmemo.mPurchaseOrderId.ToString();
                audits.Add(audit);
            }

            // Amount is compared with != and logged via ToString, so a change from 100 to 120
            // gives old "100" and new "120"; for decimal values the text depends on the current
            // culture.
            if (purchasecreditmemo.mAmount != purchasecreditmemoOld.mAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "amount";
                audit.mOldValue = purchasecreditmemoOld.mAmount.ToString();
                audit.mNewValue = purchasecreditmemo.mAmount.ToString();
                audits.Add(audit);
            }

            if (purchasecreditmemo.mParticulars != purchasecreditmemoOld.mParticulars)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "particulars";
                audit.mOldValue = purchasecreditmemoOld.mParticulars.ToString();
                audit.mNewValue = purchasecreditmemo.mParticulars.ToString();
                audits.Add(audit);
            }

            // The prepared-by id is logged as its own field change, separate from the mUserId that
            // LoadCommonData stamps on every entry from the new memo.
            if (purchasecreditmemo.mPreparedById != purchasecreditmemoOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "prepared_by_id";
                audit.mOldValue = purchasecreditmemoOld.mPreparedById.ToString();
                audit.mNewValue = purchasecreditmemo.mPreparedById.ToString();
                audits.Add(audit);
            }

            if (purchasecreditmemo.mRemarks != purchasecreditmemoOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "remarks";
                audit.mOldValue = purchasecreditmemoOld.mRemarks.ToString();
                audit.mNewValue = purchasecreditmemo.mRemarks.ToString();
                audits.Add(audit);
            }

            if (purchasecreditmemo.mPost != purchasecreditmemoOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchasecreditmemo);
                audit.mField = "post";
                audit.mOldValue = purchasecreditmemoOld.mPost.ToString();
                audit.mNewValue = purchasecreditmemo.mPost.ToString();
                audits.Add(audit);
            }

            #endregion Generated audit entries.

            return audits;
        }

        /// <summary>
        /// The table id is the purchase credit memo table and the row id is the memo's own id, so
        /// all nine possible entries point at the same row.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, PurchaseCreditMemo purchasecreditmemo)
        {
            audit.mUserId = purchasecreditmemo.mUserId;
            audit.mUserFullName = purchasecreditmemo.mUserFullName;
            audit.mTableId = (int)Tables.syBa_PurchaseCreditMemo;
            audit.mRowId = purchasecreditmemo.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
