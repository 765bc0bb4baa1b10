/*
 * Builds the update audit for one customer purchase order line by comparing the edited
 * CustomerPODetail with its earlier copy. Five fields are checked. Each one that differs yields
 * one entry with the column name and both values as text. LoadCommonData stamps each entry with
 * the user, the customer_po_detail table, the line's row id and the Update action.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class CustomerPODetailAudit
    {
        /// <summary>
        /// Entries come back in check order, and two identical objects give an empty collection.
        /// Example: when quantity and unit price both change, quantity comes first, then price.
        /// </summary>
        public static AuditCollection Audit(CustomerPODetail customerpodetail, CustomerPODetail customerpodetailOld)
        {
            AuditCollection collection = new AuditCollection();
            // This first instance is never added; each branch replaces it.
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            
            if (customerpodetail.mCustomerPOId != customerpodetailOld.mCustomerPOId)
            {
                // Each changed field gets a new instance, so no entry shares field values with
                // another.
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpodetail);
                audit.mField = "customer_po_id";
                // A move of the line to another purchase order is recorded by the old and new
                // order ids.
                audit.mOldValue = customerpodetailOld.mCustomerPOId.ToString();
                audit.mNewValue = customerpodetail.mCustomerPOId.ToString();
                collection.Add(audit);
            }

            if (customerpodetail.mProductId != customerpodetailOld.mProductId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpodetail);
                audit.mField = "product_id";
                audit.mOldValue = customerpodetailOld.mProductId.ToString();
                audit.mNewValue = customerpodetail.mProductId.ToString();
                collection.Add(audit);
            }

            if (customerpodetail.mQuantity != customerpodetailOld.mQuantity)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpodetail);
                audit.mField = "quantity";
                audit.mOldValue = customerpodetailOld.mQuantity.ToString();
                audit.mNewValue = customerpodetail.mQuantity.ToString();
                collection.Add(audit);
            }

            if (customerpodetail.mUnitPrice != customerpodetailOld.mUnitPrice)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpodetail);
                // The member mUnitPrice is logged under the column name price, so audit readers
                // see price rather than unit price.
                audit.mField = "price";
                audit.mOldValue = customerpodetailOld.mUnitPrice.ToString();
                audit.mNewValue = customerpodetail.mUnitPrice.ToString();
                collection.Add(audit);
            }

            if (customerpodetail.mVatOnPrices != customerpodetailOld.mVatOnPrices)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpodetail);
                audit.mField = "vat_on_prices";
                audit.mOldValue = customerpodetailOld.mVatOnPrices.ToString();
                audit.mNewValue = customerpodetail.mVatOnPrices.ToString();
                collection.Add(audit);
            }

            return collection;
        }

        /// <summary>
        /// Fills the shared columns from the new object. The row id is this line's own id, not the
        /// id of its purchase order.
        /// </summary>
        static void LoadCommonData(ref BusinessEntities.Audit audit, CustomerPODetail customerpodetail)
        {
            audit.mUserId = customerpodetail.mUserId;
            audit.mUserFullName = customerpodetail.mUserFullName;
            audit.mTableId = (short)BusinessEntities.Tables.customer_po_detail;
            audit.mRowId = customerpodetail.mId;
            audit.mActionId = (byte)Actions.Update;
        }

    }
}
