/*
 * Compares an updated sales invoice detail with its previous copy and produces one audit entry for
 * each field whose value differs. Audit runs a fixed sequence of field checks. For each change it
 * builds a new entry and has LoadCommonData stamp the shared user, table, row and action data from
 * the updated object. It then sets a fixed column label and both values as text. Entries come out
 * in the order of the checks, and a detail with no differences yields an empty collection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class SalesInvoiceDetailAudit
    {
        /// <summary>
        /// The first argument is the updated detail and the second is the stored one, and both must
        /// be non-null because their fields are read directly. The result holds between zero and
        /// twelve entries, one for each of the twelve checks that finds a difference.
        /// </summary>
        public static AuditCollection Audit(SalesInvoiceDetail salesinvoicedetail, SalesInvoiceDetail salesinvoicedetailOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            // Every block follows the same steps: compare, create an entry, stamp common data, set
            // the label and both values, then add it. Swapping the arguments would swap old and
            // new in every entry.
            if (salesinvoicedetail.mSalesinvoiceId != salesinvoicedetailOld.mSalesinvoiceId)
            {
                // A new entry is made for every changed field, so the label and values of one
                // change are not overwritten by the next.
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "salesinvoice_id";
                audit.mOldValue = salesinvoicedetailOld.mSalesinvoiceId.ToString();
                audit.mNewValue = salesinvoicedetail.mSalesinvoiceId.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mDeliveryreceiptsDetailId != salesinvoicedetailOld.mDeliveryreceiptsDetailId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "deliveryreceipts_detail_id";
                audit.mOldValue = salesinvoicedetailOld.mDeliveryreceiptsDetailId.ToString();
                audit.mNewValue = salesinvoicedetail.mDeliveryreceiptsDetailId.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mProductId != salesinvoicedetailOld.mProductId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "product_id";
                audit.mOldValue = salesinvoicedetailOld.mProductId.ToString();
                audit.mNewValue = salesinvoicedetail.mProductId.ToString();
                auditCollection.Add(audit);
            }
            // Example: if the quantity goes from 5 to 7 on a detail whose mId is 42, the entry has
            // field "quantity", old "5", new "7" and row id 42.
            if (salesinvoicedetail.mQuantity != salesinvoicedetailOld.mQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "quantity";
                audit.mOldValue = salesinvoicedetailOld.mQuantity.ToString();
                audit.mNewValue = salesinvoicedetail.mQuantity.ToString();
                auditCollection.Add(audit);
            }
            // The unit price is logged under the label "price". Labels are literal strings and are
            // not derived from member names, so renaming a member leaves the recorded label
            // unchanged.
            if (salesinvoicedetail.mUnitPrice != salesinvoicedetailOld.mUnitPrice)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "price";
                audit.mOldValue = salesinvoicedetailOld.mUnitPrice.ToString();
                audit.mNewValue = salesinvoicedetail.mUnitPrice.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mDiscountAmount != salesinvoicedetailOld.mDiscountAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "discount_amount";
                audit.mOldValue = salesinvoicedetailOld.mDiscountAmount.ToString();
                audit.mNewValue = salesinvoicedetail.mDiscountAmount.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mVatOnPrices != salesinvoicedetailOld.mVatOnPrices)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "vat_on_prices";
                audit.mOldValue = salesinvoicedetailOld.mVatOnPrices.ToString();
                audit.mNewValue = salesinvoicedetail.mVatOnPrices.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mRemarks != salesinvoicedetailOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "remarks";
                audit.mOldValue = salesinvoicedetailOld.mRemarks.ToString();
                audit.mNewValue = salesinvoicedetail.mRemarks.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mVat != salesinvoicedetailOld.mVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "vat";
                audit.mOldValue = salesinvoicedetailOld.mVat.ToString();
                audit.mNewValue = salesinvoicedetail.mVat.ToString();
                auditCollection.Add(audit);
            }
            // The net amount is recorded under "net_of_vat", which is a different text from the
            // member name.
            if (salesinvoicedetail.mNetAmountVat != salesinvoicedetailOld.mNetAmountVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "net_of_vat";
                audit.mOldValue = salesinvoicedetailOld.mNetAmountVat.ToString();
                audit.mNewValue = salesinvoicedetail.mNetAmountVat.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mAtcCodeId != salesinvoicedetailOld.mAtcCodeId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "atc_code_id";
                audit.mOldValue = salesinvoicedetailOld.mAtcCodeId.ToString();
                audit.mNewValue = salesinvoicedetail.mAtcCodeId.ToString();
                auditCollection.Add(audit);
            }
            if (salesinvoicedetail.mCurrencyId != salesinvoicedetailOld.mCurrencyId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesinvoicedetail);
                audit.mField = "currency_id";
                audit.mOldValue = salesinvoicedetailOld.mCurrencyId.ToString();
                audit.mNewValue = salesinvoicedetail.mCurrencyId.ToString();
                auditCollection.Add(audit);
            }

            // If only remarks and vat changed, the collection holds two entries: remarks first,
            // then vat.
            return auditCollection;
        }
        /// <summary>
        /// Fills in the data that every entry from this class shares, leaving the field label and
        /// values to the caller.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, SalesInvoiceDetail salesinvoicedetail)
        {
            // The user is taken from the updated detail, so each entry credits whoever is set on
            // the new object rather than on the stored one.
            audit.mUserId = salesinvoicedetail.mUserId;
            audit.mUserFullName = salesinvoicedetail.mUserFullName;
            // The table id is a constant for this class, so every entry it produces points at the
            // same table whatever the input.
            audit.mTableId = (int)Tables.syBa_SalesInvoiceDetail;
            audit.mRowId = salesinvoicedetail.mId;
            // Every entry is marked as an update, since this path only compares two versions of
            // one row.
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
