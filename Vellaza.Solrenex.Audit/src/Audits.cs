/*
 * Each entity class has a static Audit(item, old) that returns a collection the managers save row
 * by row. Header classes return a new empty collection, never null. Line classes pass their table
 * id, parent key column name and the new and old parent keys to ParentKeyAudit, which builds the
 * single Update row. Line classes read old's key, so old must not be null.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    // Field audits of the entities that only the Solrenex managers audit. Their rows store no field but the parent key of a line, so a
    // header yields no entry and a line one entry when its parent key changed.

    public static class ActualAmountEntryAudit
    {
        /// <summary>
        /// A new empty collection on each call, so callers can loop over it without a null check.
        /// </summary>
        public static AuditCollection Audit(ActualAmountEntry item, ActualAmountEntry old) { return new AuditCollection(); }
    }

    public static class RoleAccessAudit
    {
        public static AuditCollection Audit(RoleAccess item, RoleAccess old) { return new AuditCollection(); }
    }

    public static class SupplierStatementOfAccountAudit
    {
        public static AuditCollection Audit(SupplierStatementOfAccount item, SupplierStatementOfAccount old) { return new AuditCollection(); }
    }

    public static class NonConfirmingMaterialsAudit
    {
        public static AuditCollection Audit(NonConfirmingMaterials item, NonConfirmingMaterials old) { return new AuditCollection(); }
    }

    public static class DefaultApproverSignatoriesAudit
    {
        public static AuditCollection Audit(DefaultApproverSignatories item, DefaultApproverSignatories old) { return new AuditCollection(); }
    }

    public static class DateSignatoriesConfirmedAudit
    {
        public static AuditCollection Audit(DateSignatoriesConfirmed item, DateSignatoriesConfirmed old) { return new AuditCollection(); }
    }

    public static class RoleAccessDetailAudit
    {
        public static AuditCollection Audit(RoleAccessDetail item, RoleAccessDetail old)
        {
            // Compares item's role access key with old's; old must be loaded before this call.
            return ParentKeyAudit.Audit(item, (int)Tables.RoleAccessDetail, "role_access_id", item.mRoleAccessId, old.mRoleAccessId);
        }
    }

    public static class SupplierStatementOfAccountDetailAudit
    {
        // 88, the table id its manager writes.
        public static AuditCollection Audit(SupplierStatementOfAccountDetail item, SupplierStatementOfAccountDetail old)
        {
            return ParentKeyAudit.Audit(item, 88, "soa_id", item.mSoaId, old.mSoaId);
        }
    }

    public static class NonConfirmingMaterialsDetailAudit
    {
        public static AuditCollection Audit(NonConfirmingMaterialsDetail item, NonConfirmingMaterialsDetail old)
        {
            return ParentKeyAudit.Audit(item, (int)Tables.NonconfirmingMaterialsDetail, "ncm_id", item.mNcmId, old.mNcmId);
        }
    }

    public static class ReturnToSupplierShippingLabelAudit
    {
        public static AuditCollection Audit(ReturnToSupplierShippingLabel item, ReturnToSupplierShippingLabel old)
        {
            // The table id comes from RtsInvTableValues, whose member for the shipping label is
            // 109.
            return ParentKeyAudit.Audit(item, (int)Tool.RtsInvTableValues.ReturnToSupplierShippingLabel, "return_to_supplier_id", item.mReturnToSupplierId, old.mReturnToSupplierId);
        }
    }

    internal static class ParentKeyAudit
    {
        internal static AuditCollection Audit(BusinessBase item, int tableId, string field, int newValue, int oldValue)
        {
            AuditCollection auditCollection = new AuditCollection();
            // Example: old key 5 and new key 7 give one row with field "role_access_id", old value
            // "5", new value "7"; equal keys give an empty collection.
            if (newValue != oldValue)
            {
                // The row id is the line's own mId, not the parent's, and the user fields come
                // from the edited item.
                auditCollection.Add(new Audit
                {
                    mUserId = item.mUserId, mUserFullName = item.mUserFullName, mTableId = tableId, mRowId = item.mId,
                    mActionId = (int)AuditAction.Update, mField = field, mOldValue = oldValue.ToString(), mNewValue = newValue.ToString()
                });
            }
            return auditCollection;
        }
    }
}
