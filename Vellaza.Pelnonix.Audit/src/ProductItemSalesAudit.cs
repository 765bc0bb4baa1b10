/*
 * Lists the field changes between the current and earlier ProductItemSales as audit entries. Audit
 * runs ten independent comparisons in a fixed order, and each difference becomes one entry.
 * LoadCommonData stamps that entry with the current user name, the sales-item table id, the
 * current row id and the update action. The field label and the ToString text of both values
 * follow, and the returned collection is the only result.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class ProductItemSalesAudit
    {
        /// <summary>
        /// Neither argument may be null. Because each check is independent, a change to several
        /// fields gives several entries; for example, a changed discount and no_sequence give two
        /// entries, discount first.
        /// </summary>
        public static AuditCollection Audit(ProductItemSales productitemsales, ProductItemSales productitemsalesOld)
        {
            var auditCollection = new AuditCollection();
            var audit = new Audit();

            // product_item
            if (productitemsales.mProductItem != productitemsalesOld.mProductItem)
            {
                // Each entry is a new instance, so the entries in the collection stay distinct.
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "product_item";
                // The old side comes from the second argument. A null reference in this field
                // would throw on ToString.
                audit.mOldValue = productitemsalesOld.mProductItem.ToString();
                audit.mNewValue = productitemsales.mProductItem.ToString();
                auditCollection.Add(audit);
            }

            // chart_of_account_id
            if (productitemsales.mChartOfAccountId != productitemsalesOld.mChartOfAccountId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = productitemsalesOld.mChartOfAccountId.ToString();
                audit.mNewValue = productitemsales.mChartOfAccountId.ToString();
                auditCollection.Add(audit);
            }

            // normal_balance
            if (productitemsales.mNormalBalance != productitemsalesOld.mNormalBalance)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "normal_balance";
                audit.mOldValue = productitemsalesOld.mNormalBalance.ToString();
                audit.mNewValue = productitemsales.mNormalBalance.ToString();
                auditCollection.Add(audit);
            }

            // remarks
            if (productitemsales.mRemarks != productitemsalesOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "remarks";
                audit.mOldValue = productitemsalesOld.mRemarks.ToString();
                audit.mNewValue = productitemsales.mRemarks.ToString();
                auditCollection.Add(audit);
            }

            // is_payable
            if (productitemsales.mIsPayable != productitemsalesOld.mIsPayable)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "is_payable";
                audit.mOldValue = productitemsalesOld.mIsPayable.ToString();
                audit.mNewValue = productitemsales.mIsPayable.ToString();
                auditCollection.Add(audit);
            }


            // net_purchases_sales
            if (productitemsales.mNetPurchasesSales != productitemsalesOld.mNetPurchasesSales)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "net_purchases_sales";
                audit.mOldValue = productitemsalesOld.mNetPurchasesSales.ToString();
                audit.mNewValue = productitemsales.mNetPurchasesSales.ToString();
                auditCollection.Add(audit);
            }

            // vat
            if (productitemsales.mVat != productitemsalesOld.mVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "vat";
                audit.mOldValue = productitemsalesOld.mVat.ToString();
                audit.mNewValue = productitemsales.mVat.ToString();
                auditCollection.Add(audit);
            }

            // discount
            if (productitemsales.mDiscount != productitemsalesOld.mDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "discount";
                audit.mOldValue = productitemsalesOld.mDiscount.ToString();
                audit.mNewValue = productitemsales.mDiscount.ToString();
                auditCollection.Add(audit);
            }

            // no_sequence
            if (productitemsales.mNoSequence != productitemsalesOld.mNoSequence)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "no_sequence";
                audit.mOldValue = productitemsalesOld.mNoSequence.ToString();
                audit.mNewValue = productitemsales.mNoSequence.ToString();
                auditCollection.Add(audit);
            }

            // formula_string
            if (productitemsales.mFormulaString != productitemsalesOld.mFormulaString)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitemsales);
                audit.mField = "formula_string";
                audit.mOldValue = productitemsalesOld.mFormulaString.ToString();
                audit.mNewValue = productitemsales.mFormulaString.ToString();
                auditCollection.Add(audit);
            }


            // The collection is empty when nothing differs, and it is never null.
            return auditCollection;
        }

        /// <summary>
        /// All ten change blocks share this method. It writes through the ref parameter into the
        /// caller's variable.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProductItemSales productitemsales)
        {
            audit.mUserFullName = productitemsales.mUserFullName;
            // Only this enum member ties the entries to the sales-item table; the other three
            // assignments match the other product-item audits.
            audit.mTableId = (int)eDatabaseTable.productitemsales;
            // The row id comes from the current object, and mId itself is not compared.
            audit.mRowId = productitemsales.mId;
            // Every entry is recorded as an update.
            audit.mAction = (int)eAction.Update;
        }
    }
}
