/*
 * Compares a ProductItemCashDisbursement with its earlier state and turns each field that differs
 * into one audit entry. Audit checks ten fields in a fixed order. For each mismatch it builds a
 * new Audit, lets LoadCommonData fill in the user, table, row and action, then sets the field
 * label and both values as strings and appends the entry. The result holds zero to ten entries in
 * check order, and the collection returned to the caller is the only output. The first argument is
 * the new state and the second the old, so swapping them swaps every old and new value.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class ProductItemCashDisbursementAudit
    {
        /// <summary>
        /// Neither argument may be null, since every check reads a member of each. Identical
        /// objects give an empty collection. For example, changing only mRemarks from "a" to "b"
        /// gives one entry with mField "remarks", mOldValue "a" and mNewValue "b".
        /// </summary>
        public static AuditCollection Audit(ProductItemCashDisbursement productitemcashdisbursement, ProductItemCashDisbursement productitemcashdisbursementOld)
        {
            var auditCollection = new AuditCollection();
            var audit = new Audit();

            // product_item
            if (productitemcashdisbursement.mProductItem != productitemcashdisbursementOld.mProductItem)
            {
                // Each change gets its own Audit, so this entry is kept apart from the ones
                // already added to the collection.
                audit = new Audit();
                // Common data comes from the new object, so the user name and row id recorded are
                // the current ones, not those of the old state.
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "product_item";
                // Values are stored as their ToString text. A null reference in this field of
                // either object would throw here instead of producing an entry.
                audit.mOldValue = productitemcashdisbursementOld.mProductItem.ToString();
                audit.mNewValue = productitemcashdisbursement.mProductItem.ToString();
                // Entries are appended in check order, so if product_item and discount both
                // change, the product_item entry comes first.
                auditCollection.Add(audit);
            }

            // chart_of_account_id
            if (productitemcashdisbursement.mChartOfAccountId != productitemcashdisbursementOld.mChartOfAccountId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = productitemcashdisbursementOld.mChartOfAccountId.ToString();
                audit.mNewValue = productitemcashdisbursement.mChartOfAccountId.ToString();
                auditCollection.Add(audit);
            }

            // normal_balance
            if (productitemcashdisbursement.mNormalBalance != productitemcashdisbursementOld.mNormalBalance)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "normal_balance";
                audit.mOldValue = productitemcashdisbursementOld.mNormalBalance.ToString();
                audit.mNewValue = productitemcashdisbursement.mNormalBalance.ToString();
                auditCollection.Add(audit);
            }

            // remarks
            if (productitemcashdisbursement.mRemarks != productitemcashdisbursementOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "remarks";
                audit.mOldValue = productitemcashdisbursementOld.mRemarks.ToString();
                audit.mNewValue = productitemcashdisbursement.mRemarks.ToString();
                auditCollection.Add(audit);
            }

            // is_payable
            if (productitemcashdisbursement.mIsPayable != productitemcashdisbursementOld.mIsPayable)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "is_payable";
                audit.mOldValue = productitemcashdisbursementOld.mIsPayable.ToString();
                audit.mNewValue = productitemcashdisbursement.mIsPayable.ToString();
                auditCollection.Add(audit);
            }


            // net_purchases_sales
            if (productitemcashdisbursement.mNetPurchasesSales != productitemcashdisbursementOld.mNetPurchasesSales)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "net_purchases_sales";
                audit.mOldValue = productitemcashdisbursementOld.mNetPurchasesSales.ToString();
                audit.mNewValue = productitemcashdisbursement.mNetPurchasesSales.ToString();
                auditCollection.Add(audit);
            }

            // vat
            if (productitemcashdisbursement.mVat != productitemcashdisbursementOld.mVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "vat";
                audit.mOldValue = productitemcashdisbursementOld.mVat.ToString();
                audit.mNewValue = productitemcashdisbursement.mVat.ToString();
                auditCollection.Add(audit);
            }

            // discount
            if (productitemcashdisbursement.mDiscount != productitemcashdisbursementOld.mDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "discount";
                audit.mOldValue = productitemcashdisbursementOld.mDiscount.ToString();
                audit.mNewValue = productitemcashdisbursement.mDiscount.ToString();
                auditCollection.Add(audit);
            }

            // no_sequence
            if (productitemcashdisbursement.mNoSequence != productitemcashdisbursementOld.mNoSequence)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "no_sequence";
                audit.mOldValue = productitemcashdisbursementOld.mNoSequence.ToString();
                audit.mNewValue = productitemcashdisbursement.mNoSequence.ToString();
                auditCollection.Add(audit);
            }

            // formula_string
            if (productitemcashdisbursement.mFormulaString != productitemcashdisbursementOld.mFormulaString)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemcashdisbursement);
                audit.mField = "formula_string";
                audit.mOldValue = productitemcashdisbursementOld.mFormulaString.ToString();
                audit.mNewValue = productitemcashdisbursement.mFormulaString.ToString();
                auditCollection.Add(audit);
            }


            // The collection is returned whether or not any field differed, so an unchanged object
            // yields an empty collection rather than null.
            return auditCollection;
        }

        /// <summary>
        /// Fills the four values every entry shares. The audit parameter is passed by ref, so the
        /// assignments land on the caller's variable whether Audit is a class or a struct.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProductItemCashDisbursement productitemcashdisbursement)
        {
            audit.mUserFullName = productitemcashdisbursement.mUserFullName;
            // The enum member is stored as its integer value, and mTableId holds that same value
            // for every entry from this class.
            audit.mTableId = (int)eDatabaseTable.productitemcashdisbursement;
            // The row id comes from the new object's mId. mId is not among the compared fields, so
            // a different id between the two objects is not itself recorded.
            audit.mRowId = productitemcashdisbursement.mId;
            // Every entry is marked as an update; nothing here records inserts or deletes.
            audit.mAction = (int)eAction.Update;
        }
    }
}
