/*
 * Builds a list of field-level change records for a delivery receipt detail by comparing an edited
 * copy with the copy it replaced. Audit checks six fields in a fixed order. For each field whose
 * values differ, it creates a record and lets LoadCommonData stamp the user, table, row and action
 * on it. It then sets the column name and the old and new values as text. Unchanged fields add
 * nothing, so two identical inputs give an empty collection.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class DeliveryReceiptsDetailAudit
    {
        /// <summary>
        /// Both arguments are dereferenced on the first comparison, so each must be non-null.
        /// Entries appear in the order the checks are written. Example: if only an integer
        /// mQuantity goes from 5 to 8, the result holds one entry with field quantity, old value 5
        /// and new value 8.
        /// </summary>
        public static AuditCollection Audit(DeliveryReceiptsDetail deliveryreceiptsdetail, DeliveryReceiptsDetail deliveryreceiptsdetailOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            // Every branch replaces this instance before use, so each changed field gets its own
            // new record and nothing set for one field carries into the next.
            Audit audit = new Audit();

            if (deliveryreceiptsdetail.mDeliveryreceiptsId != deliveryreceiptsdetailOld.mDeliveryreceiptsId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, deliveryreceiptsdetail);
                audit.mField = "deliveryreceipts_id";
                audit.mOldValue = deliveryreceiptsdetailOld.mDeliveryreceiptsId.ToString();
                audit.mNewValue = deliveryreceiptsdetail.mDeliveryreceiptsId.ToString();
                auditcollection.Add(audit);
            }

            if (deliveryreceiptsdetail.mCustomerPODetailId != deliveryreceiptsdetailOld.mCustomerPODetailId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, deliveryreceiptsdetail);
                audit.mField = "customerpo_detail_id";
                audit.mOldValue = deliveryreceiptsdetailOld.mCustomerPODetailId.ToString();
                audit.mNewValue = deliveryreceiptsdetail.mCustomerPODetailId.ToString();
                auditcollection.Add(audit);
            }

            if (deliveryreceiptsdetail.mProductId != deliveryreceiptsdetailOld.mProductId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, deliveryreceiptsdetail);
                audit.mField = "product_id";
                audit.mOldValue = deliveryreceiptsdetailOld.mProductId.ToString();
                audit.mNewValue = deliveryreceiptsdetail.mProductId.ToString();
                auditcollection.Add(audit);
            }

            if (deliveryreceiptsdetail.mQuantity != deliveryreceiptsdetailOld.mQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, deliveryreceiptsdetail);
                audit.mField = "quantity";
                audit.mOldValue = deliveryreceiptsdetailOld.mQuantity.ToString();
                audit.mNewValue = deliveryreceiptsdetail.mQuantity.ToString();
                auditcollection.Add(audit);
            }

            if (deliveryreceiptsdetail.mUnitPrice != deliveryreceiptsdetailOld.mUnitPrice)
            {
                audit = new Audit();
                LoadCommonData(ref audit, deliveryreceiptsdetail);
                // The entry is logged under the name price, though the compared member is
                // mUnitPrice.
                audit.mField = "price";
                audit.mOldValue = deliveryreceiptsdetailOld.mUnitPrice.ToString();
                audit.mNewValue = deliveryreceiptsdetail.mUnitPrice.ToString();
                auditcollection.Add(audit);
            }

            // A change from null to text passes this check; Convert.ToString gives null for a null
            // value instead of throwing.
            if (deliveryreceiptsdetail.mRemarks != deliveryreceiptsdetailOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, deliveryreceiptsdetail);
                audit.mField = "remarks";
                audit.mOldValue = System.Convert.ToString(deliveryreceiptsdetailOld.mRemarks);
                audit.mNewValue = System.Convert.ToString(deliveryreceiptsdetail.mRemarks);
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// User and row identity come from the new object, not the old one, and every entry is
        /// marked as an update. The ref parameter makes the writes land on the caller's variable
        /// whether Audit is a class or a struct.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, DeliveryReceiptsDetail deliveryreceiptsdetail)
        {
            audit.mUserId = deliveryreceiptsdetail.mUserId;
            audit.mUserFullName = deliveryreceiptsdetail.mUserFullName;
            // The table enum is stored as its integer value, which separates these entries from
            // those written by the other audit classes that share the same record shape.
            audit.mTableId = (int)Tables.syBa_DeliveryReceiptsDetail;
            audit.mRowId = deliveryreceiptsdetail.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
