/*
 * Records which of ten tracked values of a LandedCost changed between an old and a new copy. Audit
 * walks the checks in a fixed order, from date through post. For each mismatch it creates an
 * entry, has LoadCommonData stamp the user, table, row and update action, and sets the field label
 * with the old and new values converted to text. The returned collection holds one entry per
 * changed value, in check order, and is empty when nothing differs.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    public class LandedCostAudit
    {
        static public AuditCollection Audit(LandedCost landedcost, LandedCost landedcostOld)
        {
            // Both arguments must be non-null; a null one fails at the first member read below.
            AuditCollection itemAudit = new AuditCollection();
            Audit auditItem = new Audit();

            if (landedcost.mDate != landedcostOld.mDate)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "date";
                auditItem.mOldValue = landedcostOld.mDate.ToString();
                auditItem.mNewValue = landedcost.mDate.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcost.mNumber != landedcostOld.mNumber)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "number";
                auditItem.mOldValue = landedcostOld.mNumber.ToString();
                auditItem.mNewValue = landedcost.mNumber.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcost.mReceivingId != landedcostOld.mReceivingId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "receiving_id";
                auditItem.mOldValue = landedcostOld.mReceivingId.ToString();
                auditItem.mNewValue = landedcost.mReceivingId.ToString();
                itemAudit.Add(auditItem);
            }

            // Freight, insurance, brokerage, landed cost and foreign cost are each compared on
            // their own. Editing freight alone while landed_cost stays the same yields only a
            // freight entry, since no value here is recomputed or cross-checked.
            if (landedcost.mFreight != landedcostOld.mFreight)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "freight";
                auditItem.mOldValue = landedcostOld.mFreight.ToString();
                auditItem.mNewValue = landedcost.mFreight.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcost.mInsurance != landedcostOld.mInsurance)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "insurance";
                auditItem.mOldValue = landedcostOld.mInsurance.ToString();
                auditItem.mNewValue = landedcost.mInsurance.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcost.mBrokerage != landedcostOld.mBrokerage)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "brokerage";
                auditItem.mOldValue = landedcostOld.mBrokerage.ToString();
                auditItem.mNewValue = landedcost.mBrokerage.ToString();
                itemAudit.Add(auditItem);
            }

            // Example: an old landed cost of 1000 and a new one of 1200, with every other value
            // equal, give a collection of one entry: mField "landed_cost", mOldValue the text of
            // 1000 and mNewValue the text of 1200.
            if (landedcost.mLandedCost != landedcostOld.mLandedCost)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "landed_cost";
                auditItem.mOldValue = landedcostOld.mLandedCost.ToString();
                auditItem.mNewValue = landedcost.mLandedCost.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcost.mForeignCost != landedcostOld.mForeignCost)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "foreign_cost";
                auditItem.mOldValue = landedcostOld.mForeignCost.ToString();
                auditItem.mNewValue = landedcost.mForeignCost.ToString();
                itemAudit.Add(auditItem);
            }

            if (landedcost.mRemarks != landedcostOld.mRemarks)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "remarks";
                auditItem.mOldValue = landedcostOld.mRemarks.ToString();
                auditItem.mNewValue = landedcost.mRemarks.ToString();
                itemAudit.Add(auditItem);
            }

            // post is compared like any other value, so changing it adds a "post" entry as the
            // last item. Together with a remarks change, the collection ends with remarks and then
            // post.
            if (landedcost.mPost != landedcostOld.mPost)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, landedcost);
                auditItem.mField = "post";
                auditItem.mOldValue = landedcostOld.mPost.ToString();
                auditItem.mNewValue = landedcost.mPost.ToString();
                itemAudit.Add(auditItem);
            }

            // The collection is only built and handed back here; the caller decides what to do
            // with it.
            return itemAudit;
        }

        /// <summary>
        /// The table id is fixed to the landed cost table and every entry carries the update
        /// action. User details and the row id are read from the new object, never the old one.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, LandedCost landedcost)
        {
            audit.mUserId = landedcost.mUserId;
            audit.mUserFullName = landedcost.mUserFullName;
            audit.mTableId = (short)clsEnumerator.Tables.LANDED_COST;
            audit.mRowId = landedcost.mId;
            audit.mActionId = (byte)clsEnumerator.AuditAction.UPDATE;
        }
    }
}
