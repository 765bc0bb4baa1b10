/*
 * Detects edits to a MachineAndPreventive record by comparing ten tracked values of the new object
 * with the old one. Audit goes through code, name, acquisition date, serial number, model,
 * specification, supplier, location, status and remarks in that order. For every mismatch it adds
 * an entry that LoadCommonData stamps with the user, table, row id and update action, and then
 * sets the field label and the old and new texts. The caller gets the collection back, empty if
 * nothing tracked changed.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;

    public class MachineAndPreventiveAudit
    {
        static public AuditCollection Audit(MachineAndPreventive machineandpreventive, MachineAndPreventive machineandpreventiveOld)
        {
            // Both arguments must be non-null, because the first check reads members of each.
            AuditCollection itemAudit = new AuditCollection();
            Audit auditItem = new Audit();

            // Each check is independent: a rename that also changes the code yields two entries,
            // code before name.
            if (machineandpreventive.mCode != machineandpreventiveOld.mCode)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "code";
                auditItem.mOldValue = machineandpreventiveOld.mCode.ToString();
                auditItem.mNewValue = machineandpreventive.mCode.ToString();
                itemAudit.Add(auditItem);
            }

            if (machineandpreventive.mName != machineandpreventiveOld.mName)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "name";
                auditItem.mOldValue = machineandpreventiveOld.mName.ToString();
                auditItem.mNewValue = machineandpreventive.mName.ToString();
                itemAudit.Add(auditItem);
            }

            // Example: if only the acquisition date changes, the result is a single entry with
            // mField "acquisition_date" and the ToString text of each date as the old and new
            // values.
            if (machineandpreventive.mAcquisitionDate != machineandpreventiveOld.mAcquisitionDate)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "acquisition_date";
                auditItem.mOldValue = machineandpreventiveOld.mAcquisitionDate.ToString();
                auditItem.mNewValue = machineandpreventive.mAcquisitionDate.ToString();
                itemAudit.Add(auditItem);
            }

            if (machineandpreventive.mSerialNo != machineandpreventiveOld.mSerialNo)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "serial_no";
                auditItem.mOldValue = machineandpreventiveOld.mSerialNo.ToString();
                auditItem.mNewValue = machineandpreventive.mSerialNo.ToString();
                itemAudit.Add(auditItem);
            }

            if (machineandpreventive.mEquipmentModel != machineandpreventiveOld.mEquipmentModel)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "equipment_model";
                auditItem.mOldValue = machineandpreventiveOld.mEquipmentModel.ToString();
                auditItem.mNewValue = machineandpreventive.mEquipmentModel.ToString();
                itemAudit.Add(auditItem);
            }

            if (machineandpreventive.mMachineSpecification != machineandpreventiveOld.mMachineSpecification)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "machine_specification";
                auditItem.mOldValue = machineandpreventiveOld.mMachineSpecification.ToString();
                auditItem.mNewValue = machineandpreventive.mMachineSpecification.ToString();
                itemAudit.Add(auditItem);
            }

            // The entry records whatever ToString gives for mSupplierId and mLocationId; no
            // related data is looked up.
            if (machineandpreventive.mSupplierId != machineandpreventiveOld.mSupplierId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "supplier_id";
                auditItem.mOldValue = machineandpreventiveOld.mSupplierId.ToString();
                auditItem.mNewValue = machineandpreventive.mSupplierId.ToString();
                itemAudit.Add(auditItem);
            }

            if (machineandpreventive.mLocationId != machineandpreventiveOld.mLocationId)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "location_id";
                auditItem.mOldValue = machineandpreventiveOld.mLocationId.ToString();
                auditItem.mNewValue = machineandpreventive.mLocationId.ToString();
                itemAudit.Add(auditItem);
            }

            // A status change is logged like any other value; no transition between particular
            // statuses is checked or refused here.
            if (machineandpreventive.mStatus != machineandpreventiveOld.mStatus)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "status";
                auditItem.mOldValue = machineandpreventiveOld.mStatus.ToString();
                auditItem.mNewValue = machineandpreventive.mStatus.ToString();
                itemAudit.Add(auditItem);
            }

            if (machineandpreventive.mRemarks != machineandpreventiveOld.mRemarks)
            {
                auditItem = new Audit();
                LoadCommonData(ref auditItem, machineandpreventive);
                auditItem.mField = "remarks";
                auditItem.mOldValue = machineandpreventiveOld.mRemarks.ToString();
                auditItem.mNewValue = machineandpreventive.mRemarks.ToString();
                itemAudit.Add(auditItem);
            }

            // Entries come back in check order, so if status and remarks are both edited, the
            // collection ends with status and then remarks.
            return itemAudit;
        }

        /// <summary>
        /// Shared stamp for every entry. The user id, full name and row id come from the new
        /// object, and the table id is fixed to the machine table and cast to short. The action is
        /// always the update action, cast to byte.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, MachineAndPreventive machineandpreventive)
        {
            audit.mUserId = machineandpreventive.mUserId;
            audit.mUserFullName = machineandpreventive.mUserFullName;
            audit.mTableId = (short)clsEnumerator.Tables.MACHINE_AND_PREVENTIVE;
            audit.mRowId = machineandpreventive.mId;
            audit.mActionId = (byte)clsEnumerator.AuditAction.UPDATE;
        }
    }
}
