/*
 * Compares an updated canvass detail line with its stored copy over seven fields and returns one
 * Audit entry per difference. The order is canvass id, product, quantity, remarks, product name,
 * unit and currency. LoadCommonData gives each entry the user, the canvass_detail table, the
 * line's mId and the Updated action, and then its field name and old and new text are set. Nothing
 * is saved or notified here; the caller receives the collection.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CanvassDetailAudit
    {
        #region public methods
        /// <summary>
        /// An unchanged line yields an empty collection. For example, if mQuantity goes from 5 to 8
        /// and mUnitId also changes, the result holds two entries, "quantity" first and then
        /// "unit_id".
        /// </summary>
        public static AuditCollection Audit(CanvassDetail canvassdetail,
                                                        CanvassDetail canvassdetailOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            // Moving the line to another canvass is logged like any other field change, and the
            // entry's row id stays the line's own mId.
            if (canvassdetail.mCanvassId != canvassdetailOld.mCanvassId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetail);
                audit.mField = "canvass_id";
                audit.mOldValue = canvassdetailOld.mCanvassId.ToString();
                audit.mNewValue = canvassdetail.mCanvassId.ToString();
                auditCollection.Add(audit);
            }

            if (canvassdetail.mProductId != canvassdetailOld.mProductId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetail);
                audit.mField = "product_id";
                audit.mOldValue = canvassdetailOld.mProductId.ToString();
                audit.mNewValue = canvassdetail.mProductId.ToString();
                auditCollection.Add(audit);
            }

            if (canvassdetail.mQuantity != canvassdetailOld.mQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetail);
                audit.mField = "quantity";
                audit.mOldValue = canvassdetailOld.mQuantity.ToString();
                audit.mNewValue = canvassdetail.mQuantity.ToString();
                auditCollection.Add(audit);
            }

            if (canvassdetail.mRemarks != canvassdetailOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetail);
                audit.mField = "remarks";
                audit.mOldValue = canvassdetailOld.mRemarks.ToString();
                audit.mNewValue = canvassdetail.mRemarks.ToString();
                auditCollection.Add(audit);
            }

            // Product name is audited separately from product_id, so a change to the name text is
            // logged even when the id stays the same.
            if (canvassdetail.mProductName != canvassdetailOld.mProductName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetail);
                audit.mField = "product_name";
                audit.mOldValue = canvassdetailOld.mProductName.ToString();
                audit.mNewValue = canvassdetail.mProductName.ToString();
                auditCollection.Add(audit);
            }

            if (canvassdetail.mUnitId != canvassdetailOld.mUnitId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetail);
                audit.mField = "unit_id";
                audit.mOldValue = canvassdetailOld.mUnitId.ToString();
                audit.mNewValue = canvassdetail.mUnitId.ToString();
                auditCollection.Add(audit);
            }

            if (canvassdetail.mCurrencyId != canvassdetailOld.mCurrencyId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetail);
                audit.mField = "currency_id";
                audit.mOldValue = canvassdetailOld.mCurrencyId.ToString();
                audit.mNewValue = canvassdetail.mCurrencyId.ToString();
                auditCollection.Add(audit);
            }

            return auditCollection;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Every entry from one call shares the detail's mId as its row id and takes its user
        /// fields from the new object, not the old one.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, CanvassDetail canvassdetail)
        {
            audit.mUserId = canvassdetail.mUserId;
            audit.mUserFullName = canvassdetail.mUserFullName;
            audit.mTableId = (short)Tables.canvass_detail;
            audit.mRowId = canvassdetail.mId;
            audit.mActionId = (byte)ActionAudit.Updated;
        }
        #endregion
    }
}
