/*
 * Records field-level changes to a customer purchase order by comparing the edited CustomerPO with
 * its earlier copy and adding one audit entry per differing field. LoadCommonData stamps each
 * entry with the user, the customer_po table, the row id and the Update action. Besides building
 * the list, Audit has one side effect. When the checker changes to a positive id, it saves a
 * notification through NotificationLogsDB at once, before the caller has stored any audit entries.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    public class CustomerPOAudit
    {
        /// <summary>
        /// Ten fields are compared in a fixed order, and the entries follow that order. An edit
        /// that changes none of them returns an empty collection. Both objects are read field by
        /// field.
        /// </summary>
        public static AuditCollection Audit(CustomerPO customerpo, CustomerPO customerpoOld)
        {
            AuditCollection collection = new AuditCollection();
            // This first instance is never added; each branch replaces it before use.
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            
            if (customerpo.mNumber != customerpoOld.mNumber)
            {
                // Each changed field gets a new instance, so every entry holds only its own field
                // name and values.
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "number";
                // Values are stored as text via ToString, in the form each type prints.
                audit.mOldValue = customerpoOld.mNumber.ToString();
                audit.mNewValue = customerpo.mNumber.ToString();
                collection.Add(audit);
            }

            if (customerpo.mDate != customerpoOld.mDate)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "date";
                audit.mOldValue = customerpoOld.mDate.ToString();
                audit.mNewValue = customerpo.mDate.ToString();
                collection.Add(audit);
            }

            if (customerpo.mCustomerId != customerpoOld.mCustomerId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "customer_id";
                audit.mOldValue = customerpoOld.mCustomerId.ToString();
                audit.mNewValue = customerpo.mCustomerId.ToString();
                collection.Add(audit);
            }

            if (customerpo.mReceivedById != customerpoOld.mReceivedById)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "received_by_id";
                audit.mOldValue = customerpoOld.mReceivedById.ToString();
                audit.mNewValue = customerpo.mReceivedById.ToString();
                collection.Add(audit);
            }

            if (customerpo.mCheckedById != customerpoOld.mCheckedById)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "checked_by_id";
                audit.mOldValue = customerpoOld.mCheckedById.ToString();
                audit.mNewValue = customerpo.mCheckedById.ToString();
                collection.Add(audit);
                // A notice is sent only when the new checker id is positive; clearing the checker
                // to zero or less is still audited but sends nothing. The message starts with the
                // old number. If a PO numbered 1005 is renumbered 1006 and checked in the same
                // edit, the notice still reads 1005 followed by the checked text.
                if (customerpo.mCheckedById > 0)
                    NotificationLogsDB.SaveNotif(customerpo.mUserId, customerpo.mId, String.Format("{0} {1}", customerpoOld.mNumber, NotificationLogsMessages.transaction_checked), Modules.CustomerPO.ToString(), NotificationLogsMessages.transaction);
            }

            if (customerpo.mPost != customerpoOld.mPost)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "post";
                audit.mOldValue = customerpoOld.mPost.ToString();
                audit.mNewValue = customerpo.mPost.ToString();
                collection.Add(audit);
            }

            if (customerpo.mCategoryType != customerpoOld.mCategoryType)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "category_type";
                audit.mOldValue = customerpoOld.mCategoryType.ToString();
                audit.mNewValue = customerpo.mCategoryType.ToString();
                collection.Add(audit);
            }

            if (customerpo.mVAT != customerpoOld.mVAT)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                // The member mVAT is logged under the column name vat_prices, not under a name
                // derived from the member.
                audit.mField = "vat_prices";
                audit.mOldValue = customerpoOld.mVAT.ToString();
                audit.mNewValue = customerpo.mVAT.ToString();
                collection.Add(audit);
            }

            if (customerpo.mRemarks != customerpoOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "remarks";
                audit.mOldValue = customerpoOld.mRemarks.ToString();
                audit.mNewValue = customerpo.mRemarks.ToString();
                collection.Add(audit);
            }

            if (customerpo.mPreparedById != customerpoOld.mPreparedById)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customerpo);
                audit.mField = "prepared_by_id";
                audit.mOldValue = customerpoOld.mPreparedById.ToString();
                audit.mNewValue = customerpo.mPreparedById.ToString();
                collection.Add(audit);
            }

            return collection;
        }

        /// <summary>
        /// Sets the columns common to every entry, reading the new object only. It is called once
        /// per changed field, each time on a fresh Audit.
        /// </summary>
        static void LoadCommonData(ref BusinessEntities.Audit audit, CustomerPO customerpo)
        {
            audit.mUserId = customerpo.mUserId;
            audit.mUserFullName = customerpo.mUserFullName;
            // The table enum is narrowed to short to match the audit's table column, which pairs
            // with mRowId to locate the row.
            audit.mTableId = (short)BusinessEntities.Tables.customer_po;
            audit.mRowId = customerpo.mId;
            // The action is always Update, since entries here only describe edits to an existing
            // purchase order.
            audit.mActionId = (byte)Actions.Update;
        }

    }
}
