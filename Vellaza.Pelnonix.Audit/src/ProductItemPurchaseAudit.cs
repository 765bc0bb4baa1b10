/*
 * Records which of ten fields differ between the current and prior ProductItemPurchase. Audit
 * compares each field of the new object against the old one in turn. A mismatch yields a new Audit
 * that LoadCommonData fills with the user, the purchase-item table, the row and the update action;
 * it then gets the field label and both values as text and is added to the collection. Calls flow
 * only one way, from Audit into LoadCommonData, and no state is kept between calls because both
 * methods are static and use no fields.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class ProductItemPurchaseAudit
    {
        /// <summary>
        /// Argument order matters: the first is written to mNewValue and the second to mOldValue.
        /// The collection may hold from zero to ten entries, ordered as the checks appear.
        /// </summary>
        public static AuditCollection Audit(ProductItemPurchase productitempurchase, ProductItemPurchase productitempurchaseOld)
        {
            var auditCollection = new AuditCollection();
            var audit = new Audit();

            // product_item
            if (productitempurchase.mProductItem != productitempurchaseOld.mProductItem)
            {
                // A fresh entry is made for each change, so no earlier entry is altered.
                audit = new Audit();
                // The user name and row id come from the current object, not the old one.
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "product_item";
                audit.mOldValue = productitempurchaseOld.mProductItem.ToString();
                audit.mNewValue = productitempurchase.mProductItem.ToString();
                auditCollection.Add(audit);
            }

            // chart_of_account_id
            if (productitempurchase.mChartOfAccountId != productitempurchaseOld.mChartOfAccountId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "chart_of_account_id";
                audit.mOldValue = productitempurchaseOld.mChartOfAccountId.ToString();
                audit.mNewValue = productitempurchase.mChartOfAccountId.ToString();
                auditCollection.Add(audit);
            }

            // normal_balance
            if (productitempurchase.mNormalBalance != productitempurchaseOld.mNormalBalance)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "normal_balance";
                // This is the text form of the old value. ToString on a null reference here throws
                // and ends the whole call, so the entries already built are lost with the local
                // collection.
                audit.mOldValue = productitempurchaseOld.mNormalBalance.ToString();
                audit.mNewValue = productitempurchase.mNormalBalance.ToString();
                auditCollection.Add(audit);
            }

            // remarks
            if (productitempurchase.mRemarks != productitempurchaseOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "remarks";
                audit.mOldValue = productitempurchaseOld.mRemarks.ToString();
                audit.mNewValue = productitempurchase.mRemarks.ToString();
                auditCollection.Add(audit);
            }

            // is_payable
            if (productitempurchase.mIsPayable != productitempurchaseOld.mIsPayable)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "is_payable";
                audit.mOldValue = productitempurchaseOld.mIsPayable.ToString();
                audit.mNewValue = productitempurchase.mIsPayable.ToString();
                auditCollection.Add(audit);
            }


            // net_purchases_sales
            if (productitempurchase.mNetPurchasesSales != productitempurchaseOld.mNetPurchasesSales)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "net_purchases_sales";
                audit.mOldValue = productitempurchaseOld.mNetPurchasesSales.ToString();
                audit.mNewValue = productitempurchase.mNetPurchasesSales.ToString();
                auditCollection.Add(audit);
            }

            // vat
            if (productitempurchase.mVat != productitempurchaseOld.mVat)
            {
                // For example, if only mVat changes, from 12 to 0, the result has one entry
                // labelled "vat" with old value "12" and new value "0".
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "vat";
                audit.mOldValue = productitempurchaseOld.mVat.ToString();
                audit.mNewValue = productitempurchase.mVat.ToString();
                auditCollection.Add(audit);
            }

            // discount
            if (productitempurchase.mDiscount != productitempurchaseOld.mDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "discount";
                audit.mOldValue = productitempurchaseOld.mDiscount.ToString();
                audit.mNewValue = productitempurchase.mDiscount.ToString();
                auditCollection.Add(audit);
            }

            // no_sequence
            if (productitempurchase.mNoSequence != productitempurchaseOld.mNoSequence)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "no_sequence";
                audit.mOldValue = productitempurchaseOld.mNoSequence.ToString();
                audit.mNewValue = productitempurchase.mNoSequence.ToString();
                auditCollection.Add(audit);
            }

            // formula_string
            if (productitempurchase.mFormulaString != productitempurchaseOld.mFormulaString)
            {
                audit = new Audit();
                LoadCommonData(ref audit, productitempurchase);
                audit.mField = "formula_string";
                audit.mOldValue = productitempurchaseOld.mFormulaString.ToString();
                audit.mNewValue = productitempurchase.mFormulaString.ToString();
                auditCollection.Add(audit);
            }


            // The collection is returned whether or not it is empty.
            return auditCollection;
        }

        /// <summary>
        /// Sets the four values common to all entries of this class. The audit parameter is passed
        /// by ref, so the caller's variable is the one updated.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ProductItemPurchase productitempurchase)
        {
            audit.mUserFullName = productitempurchase.mUserFullName;
            // The purchase-item table's enum value, cast to int.
            audit.mTableId = (int)eDatabaseTable.productitempurchase;
            audit.mRowId = productitempurchase.mId;
            // Update is the only action recorded here.
            audit.mAction = (int)eAction.Update;
        }
    }
}
