/*
 * Turns differences in two fields of a Purchase, name and remarks, into audit entries.
 * LoadCommonData adds the user, the purchase table id, the row id and the update action to each
 * entry, in the same way as in the product-item audits.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class PurchaseAudit
    {
        /// <summary>
        /// Returns zero, one or two entries, with name before remarks. Neither argument may be
        /// null, and a null name or remarks would throw on ToString.
        /// </summary>
        public static AuditCollection Audit(Purchase purchase, Purchase purchaseOld)
        {
            var auditCollection = new AuditCollection();
            var audit = new Audit();

            // name
            if (purchase.mName != purchaseOld.mName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchase);
                audit.mField = "name";
                audit.mOldValue = purchaseOld.mName.ToString();
                audit.mNewValue = purchase.mName.ToString();
                auditCollection.Add(audit);
            }

            // remarks
            if (purchase.mRemarks != purchaseOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, purchase);
                audit.mField = "remarks";
                audit.mOldValue = purchaseOld.mRemarks.ToString();
                audit.mNewValue = purchase.mRemarks.ToString();
                auditCollection.Add(audit);
            }

            return auditCollection;
        }

        /// <summary>
        /// Fills the shared values through the ref parameter. The row id is the current object's
        /// mId.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Purchase purchase)
        {
            audit.mUserFullName = purchase.mUserFullName;
            audit.mTableId = (int)eDatabaseTable.purchase;
            audit.mRowId = purchase.mId;
            audit.mAction = (int)eAction.Update;
        }
    }
}
