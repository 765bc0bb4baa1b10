/*
 * Builds the list of field-level changes between a ProductItemCashReceipts and its earlier copy.
 * Audit checks the same ten fields, with the same labels and order, as the cash disbursement
 * audit, and creates one entry per mismatch. LoadCommonData stamps each entry with the user name,
 * the receipts table id, the row id and the update action, and then the field label and the old
 * and new strings are set. Only the new object supplies the common data, and the returned
 * collection is the sole output.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class ProductItemCashReceiptsAudit
    {
        /// <summary>
        /// The first parameter is the edited record and the second the prior one. Both are read on
        /// every check, so neither may be null. If no field differs, every check is skipped and an
        /// empty collection comes back.
        /// </summary>
        public static AuditCollection Audit(ProductItemCashReceipts productItemcashreceipts, ProductItemCashReceipts productItemcashreceiptsOld)
        {
            var auditCollection = new AuditCollection();
            var audit = new Audit();

            // product_item
            if (productItemcashreceipts.mProductItem != productItemcashreceiptsOld.mProductItem)
            {
                // A new Audit for each change keeps this entry apart from those already in the
                // collection.
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "product_item";
                // The old value is read from the second argument and the new one below from the
                // first. A null reference in this field on either side would throw on ToString
                // here.
                audit.mOldValue = productItemcashreceiptsOld.mProductItem.ToString();
                audit.mNewValue = productItemcashreceipts.mProductItem.ToString();
                auditCollection.Add(audit);
            }

            // chart_of_account_id
            if (productItemcashreceipts.mChartOfAccountId != productItemcashreceiptsOld.mChartOfAccountId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = productItemcashreceiptsOld.mChartOfAccountId.ToString();
                audit.mNewValue = productItemcashreceipts.mChartOfAccountId.ToString();
                auditCollection.Add(audit);
            }

            // normal_balance
            if (productItemcashreceipts.mNormalBalance != productItemcashreceiptsOld.mNormalBalance)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                // Labels are fixed strings written to mField, so renaming one changes how the
                // entry is identified without affecting the comparison above.
                audit.mField = "normal_balance";
                audit.mOldValue = productItemcashreceiptsOld.mNormalBalance.ToString();
                audit.mNewValue = productItemcashreceipts.mNormalBalance.ToString();
                auditCollection.Add(audit);
            }

            // remarks
            if (productItemcashreceipts.mRemarks != productItemcashreceiptsOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "remarks";
                audit.mOldValue = productItemcashreceiptsOld.mRemarks.ToString();
                audit.mNewValue = productItemcashreceipts.mRemarks.ToString();
                auditCollection.Add(audit);
            }

            // is_payable
            if (productItemcashreceipts.mIsPayable != productItemcashreceiptsOld.mIsPayable)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "is_payable";
                audit.mOldValue = productItemcashreceiptsOld.mIsPayable.ToString();
                audit.mNewValue = productItemcashreceipts.mIsPayable.ToString();
                auditCollection.Add(audit);
            }


            // net_purchases_sales
            if (productItemcashreceipts.mNetPurchasesSales != productItemcashreceiptsOld.mNetPurchasesSales)
            {
                // For example, if mNetPurchasesSales goes from 100 to 120 and nothing else
                // changes, the result is exactly one entry labelled "net_purchases_sales", with
                // old value "100" and new value "120".
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "net_purchases_sales";
                audit.mOldValue = productItemcashreceiptsOld.mNetPurchasesSales.ToString();
                audit.mNewValue = productItemcashreceipts.mNetPurchasesSales.ToString();
                auditCollection.Add(audit);
            }

            // vat
            if (productItemcashreceipts.mVat != productItemcashreceiptsOld.mVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "vat";
                audit.mOldValue = productItemcashreceiptsOld.mVat.ToString();
                audit.mNewValue = productItemcashreceipts.mVat.ToString();
                auditCollection.Add(audit);
            }

            // discount
            if (productItemcashreceipts.mDiscount != productItemcashreceiptsOld.mDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "discount";
                audit.mOldValue = productItemcashreceiptsOld.mDiscount.ToString();
                audit.mNewValue = productItemcashreceipts.mDiscount.ToString();
                auditCollection.Add(audit);
            }

            // no_sequence
            if (productItemcashreceipts.mNoSequence != productItemcashreceiptsOld.mNoSequence)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "no_sequence";
                audit.mOldValue = productItemcashreceiptsOld.mNoSequence.ToString();
                audit.mNewValue = productItemcashreceipts.mNoSequence.ToString();
                auditCollection.Add(audit);
            }

            // formula_string
            if (productItemcashreceipts.mFormulaString != productItemcashreceiptsOld.mFormulaString)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productItemcashreceipts);
                audit.mField = "formula_string";
                audit.mOldValue = productItemcashreceiptsOld.mFormulaString.ToString();
                audit.mNewValue = productItemcashreceipts.mFormulaString.ToString();
                auditCollection.Add(audit);
            }


            // The collection is always returned, never null, and it is empty when the two objects
            // agree on all ten fields.
            return auditCollection;
        }

        /// <summary>
        /// Every entry built above goes through this method. Because of the ref parameter, the
        /// caller's audit variable receives these four assignments.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProductItemCashReceipts productItemcashreceipts)
        {
            audit.mUserFullName = productItemcashreceipts.mUserFullName;
            // This enum member is the only thing that differs from the disbursement audit's common
            // data, and it tags each entry with the receipts table.
            audit.mTableId = (int)eDatabaseTable.productitemcashreceipts;
            // The row id is the new object's mId, which is itself never compared.
            audit.mRowId = productItemcashreceipts.mId;
            // The action is fixed to Update for every entry.
            audit.mAction = (int)eAction.Update;
        }
    }
}
