/*
 * Compares an old and a new LandedCostDetail on five values and returns one audit entry per
 * difference. LoadCommonData stamps each entry with the user, the landed cost detail table, the
 * row id and the update action. Checks run in a fixed order, landed_cost_id first and description
 * last, and the entries follow that same order.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    public class LandedCostDetailAudit
    {
        static public AuditCollection Audit(LandedCostDetail landedcostdetail, LandedCostDetail landedcostdetailOld)
        {
            // The collection stays empty when the two objects agree on all five values. Neither
            // argument may be null, since every check reads members of both.
            AuditCollection itemAudit = new AuditCollection();
            Audit auditItem = new Audit();

            // A line moved to another landed cost shows up here as a landed_cost_id change, with
            // the old and new parent ids recorded as text.
            if (landedcostdetail.mLandedCostId != landedcostdetailOld.mLandedCostId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcostdetail);
                auditItem.mField = "landed_cost_id";
                auditItem.mOldValue = landedcostdetailOld.mLandedCostId.ToString();
                auditItem.mNewValue = landedcostdetail.mLandedCostId.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcostdetail.mReceivingDetailId != landedcostdetailOld.mReceivingDetailId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcostdetail);
                auditItem.mField = "receiving_detail_id";
                auditItem.mOldValue = landedcostdetailOld.mReceivingDetailId.ToString();
                auditItem.mNewValue = landedcostdetail.mReceivingDetailId.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcostdetail.mProductId != landedcostdetailOld.mProductId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcostdetail);
                auditItem.mField = "product_id";
                auditItem.mOldValue = landedcostdetailOld.mProductId.ToString();
                auditItem.mNewValue = landedcostdetail.mProductId.ToString();
                itemAudit.Add(auditItem);
            }

            // Quantity is checked before description, so editing both gives two entries in that
            // order. For example, a quantity going from 2 to 3 puts the text of 2 and 3 in the
            // first entry.
            if (landedcostdetail.mQuantity != landedcostdetailOld.mQuantity)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcostdetail);
                auditItem.mField = "quantity";
                auditItem.mOldValue = landedcostdetailOld.mQuantity.ToString();
                auditItem.mNewValue = landedcostdetail.mQuantity.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcostdetail.mDescription != landedcostdetailOld.mDescription)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcostdetail);
                auditItem.mField = "description";
                auditItem.mOldValue = landedcostdetailOld.mDescription.ToString();
                auditItem.mNewValue = landedcostdetail.mDescription.ToString();
                itemAudit.Add(auditItem);
            }

            // Each entry added above is a separate Audit created inside its own check, so entries
            // do not share field values.
            return itemAudit;
        }

        /// <summary>
        /// mId is not among the compared values. The row id is taken from the new object, as are
        /// the user id and full name, and the action is fixed to update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, LandedCostDetail landedcostdetail)
        {
            audit.mUserId = landedcostdetail.mUserId;
            audit.mUserFullName = landedcostdetail.mUserFullName;
            audit.mTableId = (short)clsEnumerator.Tables.LANDED_COST_DETAIL;
            audit.mRowId = landedcostdetail.mId;
            audit.mActionId = (byte)clsEnumerator.AuditAction.UPDATE;
        }
    }
}
