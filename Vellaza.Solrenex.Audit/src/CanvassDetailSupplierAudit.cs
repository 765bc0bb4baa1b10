/*
 * Records which fields of a canvass detail supplier changed in an edit by comparing the new copy
 * of the entity with the old one. Audit walks eight fields in a fixed order. For each field whose
 * values differ under !=, it makes a fresh Audit entry and has LoadCommonData stamp the user,
 * table, row and Edit action on it. It then sets the field name and both values as strings. The
 * collection comes back with one entry per changed field in check order, or empty when none
 * changed, and nothing is kept between calls.
 */
using System.Transactions;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities.Data;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CanvassDetailSupplierAudit
    {
        /// <summary>
        /// Both arguments are read in every check, so both must be non-null; a null one throws
        /// NullReferenceException at the first comparison. Example: if only mPrice and mUnitId
        /// differ, the result holds two entries, price then unit_id.
        /// </summary>
        public static AuditCollection Audit(CanvassDetailSupplier canvassdetailsupplier,
            CanvassDetailSupplier canvassdetailsupplierOld)
        {

            AuditCollection auditCollection = new AuditCollection();
            // Audit resolves to the business-entity type through the alias inside the namespace
            // block, not to the enclosing Vellaza.Solrenex.Audit namespace.
            Audit audit = new Audit();

            if (canvassdetailsupplier.mCanvassDetailId != canvassdetailsupplierOld.mCanvassDetailId)
            {
                // A new object per changed field means no entry's field name or values are
                // overwritten by a later branch.
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "canvass_detail_id";
                // The old value is read from the second argument and the new one from the first,
                // so swapping the arguments reverses the recorded change.
                audit.mOldValue = canvassdetailsupplierOld.mCanvassDetailId.ToString();
                audit.mNewValue = canvassdetailsupplier.mCanvassDetailId.ToString();
                
                auditCollection.Add(audit);
            }

            if (canvassdetailsupplier.mSupplierId != canvassdetailsupplierOld.mSupplierId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "supplier_id";
                audit.mOldValue = canvassdetailsupplierOld.mSupplierId.ToString();
                audit.mNewValue = canvassdetailsupplier.mSupplierId.ToString();
                
                auditCollection.Add(audit);
            }

            if (canvassdetailsupplier.mPrice != canvassdetailsupplierOld.mPrice)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "price";
                audit.mOldValue = canvassdetailsupplierOld.mPrice.ToString();
                audit.mNewValue = canvassdetailsupplier.mPrice.ToString();
                
                auditCollection.Add(audit);
            }

            if (canvassdetailsupplier.mCurrencyId != canvassdetailsupplierOld.mCurrencyId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "currency_id";
                audit.mOldValue = canvassdetailsupplierOld.mCurrencyId.ToString();
                audit.mNewValue = canvassdetailsupplier.mCurrencyId.ToString();
                
                auditCollection.Add(audit);
            }

            if (canvassdetailsupplier.mRemarks != canvassdetailsupplierOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "remarks";
                audit.mOldValue = canvassdetailsupplierOld.mRemarks.ToString();
                audit.mNewValue = canvassdetailsupplier.mRemarks.ToString();
                
                auditCollection.Add(audit);
            }

            if (canvassdetailsupplier.mSupplierSelected != canvassdetailsupplierOld.mSupplierSelected)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "supplier_selected";
                audit.mOldValue = canvassdetailsupplierOld.mSupplierSelected.ToString();
                audit.mNewValue = canvassdetailsupplier.mSupplierSelected.ToString();
                
                auditCollection.Add(audit);
            }

            if (canvassdetailsupplier.mSupplierQuantity != canvassdetailsupplierOld.mSupplierQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "supplier_quantity";
                audit.mOldValue = canvassdetailsupplierOld.mSupplierQuantity.ToString();
                audit.mNewValue = canvassdetailsupplier.mSupplierQuantity.ToString();
                
                auditCollection.Add(audit);
            }

            if (canvassdetailsupplier.mUnitId != canvassdetailsupplierOld.mUnitId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, canvassdetailsupplier);
                audit.mField = "unit_id";
                audit.mOldValue = canvassdetailsupplierOld.mUnitId.ToString();
                audit.mNewValue = canvassdetailsupplier.mUnitId.ToString();
                
                auditCollection.Add(audit);
            }

            return auditCollection;
        }

        /// <summary>
        /// Sets the fields every entry shares. The row id and user come from the copy passed in,
        /// which Audit always gives as the new one. Because audit is passed by ref, the writes
        /// reach the caller's variable even if Audit were a value type.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, CanvassDetailSupplier canvassdetailsupplier)
        {
            audit.mUserId = canvassdetailsupplier.mUserId;
            audit.mUserFullName = canvassdetailsupplier.mUserFullName;
            // Enum members are constants, so these narrowing casts are checked when compiling: a
            // value outside short or byte range fails to build instead of wrapping.
            audit.mTableId = (short)Enums.DatabaseTable.CanvassDetailSupplier;
            audit.mRowId = canvassdetailsupplier.mId;
            audit.mActionId = (byte)Enums.AuditAction.Edit;
        }


    }
}
