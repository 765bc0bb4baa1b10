namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    /// <summary>
    /// Builds the update history for a machine record by comparing the edited record with the saved
    /// one.
    /// </summary>
    public class MachineAndPreventiveAudit
    {
        /// <summary>
        /// One entry per changed field, in the order the checks appear; an unchanged record gives
        /// an empty collection. Values are stored as ToString text, so their format follows the
        /// current culture.
        /// </summary>
        static public AuditCollection Audit(MachineAndPreventive charges, MachineAndPreventive chargesOld)
        {
            AuditCollection itemAudit = new AuditCollection();
            // Never added itself; each branch creates a new instance so entries stay independent.
            Audit auditItem = new Audit();

            // Every field is compared on its own, so an edit touching several fields yields
            // several entries for the same row.
            if (charges.mCode != chargesOld.mCode)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "code";
                auditItem.mOldValue = chargesOld.mCode.ToString();
                auditItem.mNewValue = charges.mCode.ToString();
                itemAudit.Add(auditItem);
            }

            if (charges.mName != chargesOld.mName)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "name";
                auditItem.mOldValue = chargesOld.mName.ToString();
                auditItem.mNewValue = charges.mName.ToString();
                itemAudit.Add(auditItem);
            }

            // Any difference in the stored value counts, including a time part if one is held, so
            // a time-only change is logged too.
            if (charges.mAcquisitionDate != chargesOld.mAcquisitionDate)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "acquisition_date";
                auditItem.mOldValue = chargesOld.mAcquisitionDate.ToString();
                auditItem.mNewValue = charges.mAcquisitionDate.ToString();
                itemAudit.Add(auditItem);
            }

            if (charges.mSerialNo != chargesOld.mSerialNo)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "serial_no";
                auditItem.mOldValue = chargesOld.mSerialNo.ToString();
                auditItem.mNewValue = charges.mSerialNo.ToString();
                itemAudit.Add(auditItem);
            }

            if (charges.mEquipmentModel != chargesOld.mEquipmentModel)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "equipment_model";
                auditItem.mOldValue = chargesOld.mEquipmentModel.ToString();
                auditItem.mNewValue = charges.mEquipmentModel.ToString();
                itemAudit.Add(auditItem);
            }

            if (charges.mMachineSpecification != chargesOld.mMachineSpecification)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "machine_specification";
                auditItem.mOldValue = chargesOld.mMachineSpecification.ToString();
                auditItem.mNewValue = charges.mMachineSpecification.ToString();
                itemAudit.Add(auditItem);
            }

            // Only the stored ids are recorded, not names, so reading this history needs the
            // supplier and location tables.
            if (charges.mSupplierId != chargesOld.mSupplierId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "supplier_id";
                auditItem.mOldValue = chargesOld.mSupplierId.ToString();
                auditItem.mNewValue = charges.mSupplierId.ToString();
                itemAudit.Add(auditItem);
            }

            if (charges.mLocationId != chargesOld.mLocationId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "location_id";
                auditItem.mOldValue = chargesOld.mLocationId.ToString();
                auditItem.mNewValue = charges.mLocationId.ToString();
                itemAudit.Add(auditItem);
            }

            // The status is written as the text ToString gives for its stored value.
            if (charges.mStatus != chargesOld.mStatus)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "status";
                auditItem.mOldValue = chargesOld.mStatus.ToString();
                auditItem.mNewValue = charges.mStatus.ToString();
                itemAudit.Add(auditItem);
            }

            if (charges.mRemarks != chargesOld.mRemarks)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, charges);
                auditItem.mField = "remarks";
                auditItem.mOldValue = chargesOld.mRemarks.ToString();
                auditItem.mNewValue = charges.mRemarks.ToString();
                itemAudit.Add(auditItem);
            }

            return itemAudit;
        }

        /// <summary>
        /// Sets the header shared by every entry of a machine record: user, table, row and the
        /// update action.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, MachineAndPreventive charges)
        {
            audit.mUserId = charges.mUserId;
            audit.mUserFullName = charges.mUserFullName;
            audit.mTableId = (short)clsEnumerator.Tables.MACHINE_AND_PREVENTIVE;
            // The row id comes from the edited record, so both versions must refer to the same
            // row.
            audit.mRowId = charges.mId;
            audit.mActionId = (byte)clsEnumerator.AuditAction.UPDATE;
        }
    }
}
