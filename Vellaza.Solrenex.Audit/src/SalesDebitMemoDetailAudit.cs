/*
 * Diffs a new and an old copy of a sales debit memo detail line and returns one audit entry per
 * changed field. Audit tests eight fields in turn: the parent memo id, the service invoice and
 * service invoice detail ids, quantity, unit, billed-at, should-be and amount. For each mismatch
 * it builds a new Audit object, fills the shared columns through LoadCommonData, then records the
 * field label with the old and new values as text. Entries appear in the order the checks run, and
 * an unchanged line yields an empty collection.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;

namespace Vellaza.Solrenex.Audit
{
    public class SalesDebitMemoDetailAudit
    {
        /// <summary>
        /// Both arguments must be non-null. Example: quantity changed from 3 to 5 together with
        /// amount changed from 300 to 500 gives two entries, quantity first and then amount, each
        /// tagged with the new copy's mId.
        /// </summary>
        public static AuditCollection Audit(SalesDebitMemoDetail salesdebitmemodetail, SalesDebitMemoDetail salesdebitmemodetailOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Vellaza.Solrenex.BusinessEntities.Audit audit = new BusinessEntities.Audit();

            // A change of parent memo id is logged like any other field; the entry still points at
            // this detail row, not at either memo.
            if (salesdebitmemodetail.mSalesDebitMemoId != salesdebitmemodetailOld.mSalesDebitMemoId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "sales_debit_memo_id";
                audit.mOldValue = salesdebitmemodetailOld.mSalesDebitMemoId.ToString();
                audit.mNewValue = salesdebitmemodetail.mSalesDebitMemoId.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemodetail.mServiceInvoiceId != salesdebitmemodetailOld.mServiceInvoiceId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "service_invoice_id";
                audit.mOldValue = salesdebitmemodetailOld.mServiceInvoiceId.ToString();
                audit.mNewValue = salesdebitmemodetail.mServiceInvoiceId.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemodetail.mServiceInvoiceDetailId != salesdebitmemodetailOld.mServiceInvoiceDetailId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "service_invoice_detail_id";
                audit.mOldValue = salesdebitmemodetailOld.mServiceInvoiceDetailId.ToString();
                audit.mNewValue = salesdebitmemodetail.mServiceInvoiceDetailId.ToString();
                auditcollection.Add(audit);
            }
            // Each check is independent, so several changed fields in one edit produce several
            // entries sharing the same user, table and row.
            if (salesdebitmemodetail.mQuantity != salesdebitmemodetailOld.mQuantity)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "quantity";
                audit.mOldValue = salesdebitmemodetailOld.mQuantity.ToString();
                audit.mNewValue = salesdebitmemodetail.mQuantity.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemodetail.mUnitId != salesdebitmemodetailOld.mUnitId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "unit_id";
                audit.mOldValue = salesdebitmemodetailOld.mUnitId.ToString();
                audit.mNewValue = salesdebitmemodetail.mUnitId.ToString();
                auditcollection.Add(audit);
            }
            // Billed-at, should-be and amount are compared directly and turned into text only when
            // they differ; the stored text follows the default ToString of their types.
            if (salesdebitmemodetail.mBilledAt != salesdebitmemodetailOld.mBilledAt)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "billed_at";
                audit.mOldValue = salesdebitmemodetailOld.mBilledAt.ToString();
                audit.mNewValue = salesdebitmemodetail.mBilledAt.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemodetail.mShouldBe != salesdebitmemodetailOld.mShouldBe)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "should_be";
                audit.mOldValue = salesdebitmemodetailOld.mShouldBe.ToString();
                audit.mNewValue = salesdebitmemodetail.mShouldBe.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemodetail.mAmount != salesdebitmemodetailOld.mAmount)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemodetail);
                audit.mField = "amount";
                audit.mOldValue = salesdebitmemodetailOld.mAmount.ToString();
                audit.mNewValue = salesdebitmemodetail.mAmount.ToString();
                auditcollection.Add(audit);
            }
            return auditcollection;
        }

        /// <summary>
        /// The table id is SalesDebitMemoDetail, which separates these entries from the header
        /// changes that SalesDebitMemoAudit logs against SalesDebitMemo. The action is always Edit.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Solrenex.BusinessEntities.Audit audit, SalesDebitMemoDetail salesdebitmemodetail)
        {
            audit.mUserId = salesdebitmemodetail.mUserId;
            audit.mUserFullName = salesdebitmemodetail.mUserFullName;
            audit.mTableId = (short)Tables.SalesDebitMemoDetail;
            audit.mRowId = salesdebitmemodetail.mId;
            audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Edit;
        }
    }
}
