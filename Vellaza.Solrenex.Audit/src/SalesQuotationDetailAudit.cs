/*
 * Records which fields of a sales quotation line changed between its stored and updated versions.
 * Audit checks six fields in a fixed order, and for each difference it adds an entry whose common
 * part is filled by LoadCommonData from the updated line. An unchanged line gives an empty
 * collection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class SalesQuotationDetailAudit
    {
        /// <summary>
        /// Both lines must be non-null. The first is the new state and the second the old one, and
        /// the result holds zero to six entries.
        /// </summary>
        public static AuditCollection Audit(SalesQuotationDetail salesquotationdetail, SalesQuotationDetail salesquotationdetailOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            // A change of parent quotation is logged like any other field, with both ids as text.
            if (salesquotationdetail.mSalesQuotationId != salesquotationdetailOld.mSalesQuotationId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotationdetail);
                audit.mField = "sales_quotation_id";
                audit.mOldValue = salesquotationdetailOld.mSalesQuotationId.ToString();
                audit.mNewValue = salesquotationdetail.mSalesQuotationId.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotationdetail.mProductId != salesquotationdetailOld.mProductId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotationdetail);
                audit.mField = "product_id";
                audit.mOldValue = salesquotationdetailOld.mProductId.ToString();
                audit.mNewValue = salesquotationdetail.mProductId.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotationdetail.mQuantity != salesquotationdetailOld.mQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotationdetail);
                audit.mField = "quantity";
                audit.mOldValue = salesquotationdetailOld.mQuantity.ToString();
                audit.mNewValue = salesquotationdetail.mQuantity.ToString();
                auditCollection.Add(audit);
            }
            // Example: if the price goes from 10 to 12 and the discount from 0 to 1, the result
            // has two entries, "price" then "discount".
            if (salesquotationdetail.mPrice != salesquotationdetailOld.mPrice)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotationdetail);
                audit.mField = "price";
                audit.mOldValue = salesquotationdetailOld.mPrice.ToString();
                audit.mNewValue = salesquotationdetail.mPrice.ToString();
                auditCollection.Add(audit);
            }
            // The label here is "discount", as opposed to the "discount_amount" label used for
            // invoice details.
            if (salesquotationdetail.mDiscount != salesquotationdetailOld.mDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotationdetail);
                audit.mField = "discount";
                audit.mOldValue = salesquotationdetailOld.mDiscount.ToString();
                audit.mNewValue = salesquotationdetail.mDiscount.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotationdetail.mRemarks != salesquotationdetailOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotationdetail);
                audit.mField = "remarks";
                audit.mOldValue = salesquotationdetailOld.mRemarks.ToString();
                audit.mNewValue = salesquotationdetail.mRemarks.ToString();
                auditCollection.Add(audit);
            }

            // Entries are returned in check order, so a remarks change always comes last.
            return auditCollection;
        }
        /// <summary>
        /// Fills the user and row from the updated line, sets the quotation detail table id and
        /// marks the entry as an update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, SalesQuotationDetail salesquotationdetail)
        {
            audit.mUserId = salesquotationdetail.mUserId;
            audit.mUserFullName = salesquotationdetail.mUserFullName;
            audit.mTableId = (int)Tables.syBa_SalesQuotationDetail;
            audit.mRowId = salesquotationdetail.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
