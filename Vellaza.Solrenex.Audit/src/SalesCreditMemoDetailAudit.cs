/*
 * Builds the audit trail for an edited sales credit memo detail row by comparing the new copy of
 * the entity with its old copy, field by field. Audit checks four fields in a fixed order. For
 * each one that differs, it creates a fresh Audit entry, lets LoadCommonData stamp it with the
 * editing user, the SalesCreditMemoDetail table, the row id and the Edit action, then sets the
 * field label and the old and new values as strings. When nothing differs, the returned collection
 * is empty.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;

namespace Vellaza.Solrenex.Audit
{
    public class SalesCreditMemoDetailAudit
    {
        /// <summary>
        /// Both arguments are dereferenced at the first comparison, so neither may be null. The row
        /// id and user come from the new copy; the old copy supplies only the old values.
        /// </summary>
        public static AuditCollection Audit(SalesCreditMemoDetail salescreditmemodetail, SalesCreditMemoDetail salescreditmemodetailOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Vellaza.Solrenex.BusinessEntities.Audit audit = new BusinessEntities.Audit();

            if (salescreditmemodetail.mCreditMemoId != salescreditmemodetailOld.mCreditMemoId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salescreditmemodetail);
                audit.mField = "credit_memo_id";
                audit.mOldValue = salescreditmemodetailOld.mCreditMemoId.ToString();
                audit.mNewValue = salescreditmemodetail.mCreditMemoId.ToString();
                auditcollection.Add(audit);
            }
            if (salescreditmemodetail.mSalesInvoiceDetailId != salescreditmemodetailOld.mSalesInvoiceDetailId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salescreditmemodetail);
                audit.mField = "sales_invoice_detail_id";
                audit.mOldValue = salescreditmemodetailOld.mSalesInvoiceDetailId.ToString();
                audit.mNewValue = salescreditmemodetail.mSalesInvoiceDetailId.ToString();
                auditcollection.Add(audit);
            }
            if (salescreditmemodetail.mQuantity != salescreditmemodetailOld.mQuantity)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salescreditmemodetail);
                audit.mField = "quantity";
                audit.mOldValue = salescreditmemodetailOld.mQuantity.ToString();
                audit.mNewValue = salescreditmemodetail.mQuantity.ToString();
                auditcollection.Add(audit);
            }
            if (salescreditmemodetail.mRemarks != salescreditmemodetailOld.mRemarks)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salescreditmemodetail);
                audit.mField = "remarks";
                // Remarks are copied without ToString, so a null remark on either side is stored
                // as null instead of throwing.
                audit.mOldValue = salescreditmemodetailOld.mRemarks;
                audit.mNewValue = salescreditmemodetail.mRemarks;
                auditcollection.Add(audit);
            }
            return auditcollection;
        }

        /// <summary>
        /// The action is always recorded as Edit. The entry points at this detail row through its
        /// mId, not at the credit memo named by mCreditMemoId.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Solrenex.BusinessEntities.Audit audit, SalesCreditMemoDetail salescreditmemodetail)
        {
            audit.mUserId = salescreditmemodetail.mUserId;
            audit.mUserFullName = salescreditmemodetail.mUserFullName;
            audit.mTableId = (short)Tables.SalesCreditMemoDetail;
            audit.mRowId = salescreditmemodetail.mId;
            audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Edit;
        }
    }
}
