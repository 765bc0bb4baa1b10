/*
 * Turns the differences between the new and old versions of an AccountsPayableProductDetails line
 * into a list of update audit entries. Audit walks eight fields in a fixed sequence, from the
 * parent payable and product through quantity, prices and discounts to total amount. It adds one
 * entry per field whose values are unequal. Each entry is a separate object stamped by
 * LoadCommonData with the same user, table, row and action, so one edit can produce several
 * entries sharing a row id. Callers get an empty collection when the two versions match.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class AccountsPayableProductDetailsAudit
    {
        /// <summary>
        /// Neither argument is checked for null before its fields are read, and the order of
        /// entries in the result follows the order of the if blocks below.
        /// </summary>
        public static AuditCollection Audit(AccountsPayableProductDetails accountspayableproductdetails, AccountsPayableProductDetails accountspayableproductdetailsOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (accountspayableproductdetails.mAccountsPayableId != accountspayableproductdetailsOld.mAccountsPayableId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "accounts_payable_id";
                audit.mOldValue = accountspayableproductdetailsOld.mAccountsPayableId.ToString();
                audit.mNewValue = accountspayableproductdetails.mAccountsPayableId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayableproductdetails.mProductId != accountspayableproductdetailsOld.mProductId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "product_id";
                audit.mOldValue = accountspayableproductdetailsOld.mProductId.ToString();
                audit.mNewValue = accountspayableproductdetails.mProductId.ToString();

                auditcollection.Add(audit);
            }

            // Each quantity and money column is compared on its own: if an edit changes quantity
            // from 2 to 3 and amount and total amount change along with it, three separate entries
            // result.
            if (accountspayableproductdetails.mQuantity != accountspayableproductdetailsOld.mQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "quantity";
                audit.mOldValue = accountspayableproductdetailsOld.mQuantity.ToString();
                audit.mNewValue = accountspayableproductdetails.mQuantity.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayableproductdetails.mUnitPrice != accountspayableproductdetailsOld.mUnitPrice)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "unit_price";
                audit.mOldValue = accountspayableproductdetailsOld.mUnitPrice.ToString();
                audit.mNewValue = accountspayableproductdetails.mUnitPrice.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayableproductdetails.mAmount != accountspayableproductdetailsOld.mAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "amount";
                audit.mOldValue = accountspayableproductdetailsOld.mAmount.ToString();
                audit.mNewValue = accountspayableproductdetails.mAmount.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayableproductdetails.mDiscount != accountspayableproductdetailsOld.mDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "discount";
                audit.mOldValue = accountspayableproductdetailsOld.mDiscount.ToString();
                audit.mNewValue = accountspayableproductdetails.mDiscount.ToString();

                auditcollection.Add(audit);
            }

            // Discount and discount amount are audited as two columns, so a change to one without
            // the other shows up as only that one entry.
            if (accountspayableproductdetails.mDiscountAmount != accountspayableproductdetailsOld.mDiscountAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "discount_amount";
                audit.mOldValue = accountspayableproductdetailsOld.mDiscountAmount.ToString();
                audit.mNewValue = accountspayableproductdetails.mDiscountAmount.ToString();

                auditcollection.Add(audit);
            }

            // Total amount is checked last, so when it differs its entry is the final one in the
            // collection.
            if (accountspayableproductdetails.mTotalAmount != accountspayableproductdetailsOld.mTotalAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayableproductdetails);

                audit.mField = "total_amount";
                audit.mOldValue = accountspayableproductdetailsOld.mTotalAmount.ToString();
                audit.mNewValue = accountspayableproductdetails.mTotalAmount.ToString();

                auditcollection.Add(audit);
            }
            return auditcollection;
        }

        /// <summary>
        /// Uses the record's mId as the row id and the product details table constant, so these
        /// entries can be told apart from those of the other accounts payable tables that share the
        /// Audit type.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, AccountsPayableProductDetails accountspayableproductdetails)
        {
            audit.mUserFullName = accountspayableproductdetails.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsPayableProductDetails;
            audit.mRowId = accountspayableproductdetails.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
