/*
 * Compares a new and an old material request detail field by field and builds a collection of
 * audit entries, one for each field whose value differs, in a fixed order from material request id
 * through remarks. Each entry is created fresh and stamped by LoadCommonData with the user, table,
 * row id and Update action, all taken from the new object. It then gets the field label and both
 * values as text. When nothing differs, the returned collection is empty.
 */
using System;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class MaterialRequestDetailAudit
    {
        /// <summary>
        /// Both arguments must be non-null, because every check reads members of each. For example,
        /// if only the product id and the expiry date changed, the result holds two entries,
        /// product_id first and expiry_date second, matching the order of the checks below.
        /// </summary>
        public static AuditCollection Audit(MaterialRequestDetail materialrequestdetail, MaterialRequestDetail materialrequestdetailOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            if (materialrequestdetail.mMaterialRequestId != materialrequestdetailOld.mMaterialRequestId)
            {
                // A new Audit object is made for each differing field. Reusing the variable
                // therefore never overwrites an entry already added to the collection.
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "material_request_id";
                audit.mOldValue = materialrequestdetailOld.mMaterialRequestId.ToString();
                audit.mNewValue = materialrequestdetail.mMaterialRequestId.ToString();
                auditCollection.Add(audit);
            }
            if (materialrequestdetail.mProductId != materialrequestdetailOld.mProductId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "product_id";
                audit.mOldValue = materialrequestdetailOld.mProductId.ToString();
                audit.mNewValue = materialrequestdetail.mProductId.ToString();
                auditCollection.Add(audit);
            }
            if (materialrequestdetail.mQuantity != materialrequestdetailOld.mQuantity)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "quantity";
                audit.mOldValue = materialrequestdetailOld.mQuantity.ToString();
                audit.mNewValue = materialrequestdetail.mQuantity.ToString();
                auditCollection.Add(audit);
            }
            if (materialrequestdetail.mUnitId != materialrequestdetailOld.mUnitId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "unit_id";
                audit.mOldValue = materialrequestdetailOld.mUnitId.ToString();
                audit.mNewValue = materialrequestdetail.mUnitId.ToString();
                auditCollection.Add(audit);
            }
            if (materialrequestdetail.mCurrentStockLvl != materialrequestdetailOld.mCurrentStockLvl)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "current_stock_lvl";
                audit.mOldValue = materialrequestdetailOld.mCurrentStockLvl.ToString();
                audit.mNewValue = materialrequestdetail.mCurrentStockLvl.ToString();
                auditCollection.Add(audit);
            }
            // The expiry date is compared with != and logged as its own ToString text, so the
            // stored old and new values are whatever that type's parameterless ToString produces.
            if (materialrequestdetail.mExpiryDate != materialrequestdetailOld.mExpiryDate)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "expiry_date";
                audit.mOldValue = materialrequestdetailOld.mExpiryDate.ToString();
                audit.mNewValue = materialrequestdetail.mExpiryDate.ToString();
                auditCollection.Add(audit);
            }
            if (materialrequestdetail.mReceivingId != materialrequestdetailOld.mReceivingId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "receiving_id";
                audit.mOldValue = materialrequestdetailOld.mReceivingId.ToString();
                audit.mNewValue = materialrequestdetail.mReceivingId.ToString();
                auditCollection.Add(audit);
            }
            // If remarks differ and either side is null, that side is logged as an empty string.
            if (materialrequestdetail.mRemarks != materialrequestdetailOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, materialrequestdetail);
                audit.mField = "remarks";
                audit.mOldValue = Convert.ToString((object)materialrequestdetailOld.mRemarks);
                audit.mNewValue = Convert.ToString((object)materialrequestdetail.mRemarks);
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Fills the parts that every entry shares. The row id and the user come from the entity
        /// passed in, which Audit always passes as the new object. The action is always recorded as
        /// Update, whatever changed.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, MaterialRequestDetail materialrequestdetail)
        {
            audit.mUserId = materialrequestdetail.mUserId;
            audit.mUserFullName = materialrequestdetail.mUserFullName;
            // The table id is the Tables enum member cast to int. It tells entries for this entity
            // apart from entries built by the other audit classes that use the same Audit shape.
            audit.mTableId = (int)Tables.syBa_MaterialRequestDetail;
            audit.mRowId = materialrequestdetail.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
