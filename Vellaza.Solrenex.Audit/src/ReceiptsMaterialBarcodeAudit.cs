/*
 * Compares a current and a previous ReceiptsMaterialBarcode and returns one Audit entry for each
 * of seven tracked fields whose values differ. Audit checks the fields in a fixed order. For each
 * difference it builds a fresh Audit, has LoadCommonData fill the header every entry shares (user,
 * table, row, action), then sets the field key and both values as text. The two methods keep no
 * state between calls, and every call returns a new AuditCollection.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class ReceiptsMaterialBarcodeAudit
    {
        /// <summary>
        /// The first argument is the new state and the second the old one. User and row identity
        /// are read only from the first, so both should describe the same row. When no tracked
        /// field differs, the returned collection is empty.
        /// </summary>
        public static AuditCollection Audit(ReceiptsMaterialBarcode receiptsmaterialbarcode, ReceiptsMaterialBarcode receiptsmaterialbarcodeOld)
        {
            AuditCollection audits = new AuditCollection();
            Audit audit = new Audit();

            // The checks are independent, so any number can fire. For example, if only mQuantity
            // and mPackaging changed, the result holds two entries: quantity first, then
            // packaging.
            if (receiptsmaterialbarcode.mGenerateCode != receiptsmaterialbarcodeOld.mGenerateCode)
            {
                // A fresh Audit per entry keeps the key and values of an earlier entry from
                // carrying over into this one.
                audit = new Audit();
                LoadCommonData(ref audit, receiptsmaterialbarcode);
                // This string, not the member name, is what lands in mField, so renaming the
                // member leaves the stored key unchanged.
                audit.mField = "generate_code";
                // Values are compared raw but stored as whatever ToString yields for the field, so
                // the entry keeps only their text form.
                audit.mOldValue = receiptsmaterialbarcodeOld.mGenerateCode.ToString();
                audit.mNewValue = receiptsmaterialbarcode.mGenerateCode.ToString();
                audits.Add(audit);
            }
            if (receiptsmaterialbarcode.mSerialNo != receiptsmaterialbarcodeOld.mSerialNo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, receiptsmaterialbarcode);
                audit.mField = "serial_no";
                audit.mOldValue = receiptsmaterialbarcodeOld.mSerialNo.ToString();
                audit.mNewValue = receiptsmaterialbarcode.mSerialNo.ToString();
                audits.Add(audit);
            }
            if (receiptsmaterialbarcode.mExpiryDate != receiptsmaterialbarcodeOld.mExpiryDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, receiptsmaterialbarcode);
                audit.mField = "expiry_date";
                audit.mOldValue = receiptsmaterialbarcodeOld.mExpiryDate.ToString();
                audit.mNewValue = receiptsmaterialbarcode.mExpiryDate.ToString();
                audits.Add(audit);
            }
            if (receiptsmaterialbarcode.mDateManufactured != receiptsmaterialbarcodeOld.mDateManufactured)
            {
                audit = new Audit();
                LoadCommonData(ref audit, receiptsmaterialbarcode);
                audit.mField = "date_manufactured";
                audit.mOldValue = receiptsmaterialbarcodeOld.mDateManufactured.ToString();
                audit.mNewValue = receiptsmaterialbarcode.mDateManufactured.ToString();
                audits.Add(audit);
            }
            if (receiptsmaterialbarcode.mPackNo != receiptsmaterialbarcodeOld.mPackNo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, receiptsmaterialbarcode);
                audit.mField = "pack_no";
                audit.mOldValue = receiptsmaterialbarcodeOld.mPackNo.ToString();
                audit.mNewValue = receiptsmaterialbarcode.mPackNo.ToString();
                audits.Add(audit);
            }
            if (receiptsmaterialbarcode.mQuantity != receiptsmaterialbarcodeOld.mQuantity)
            {
                audit = new Audit();
                LoadCommonData(ref audit, receiptsmaterialbarcode);
                audit.mField = "quantity";
                audit.mOldValue = receiptsmaterialbarcodeOld.mQuantity.ToString();
                audit.mNewValue = receiptsmaterialbarcode.mQuantity.ToString();
                audits.Add(audit);
            }
            if (receiptsmaterialbarcode.mPackaging != receiptsmaterialbarcodeOld.mPackaging)
            {
                audit = new Audit();
                LoadCommonData(ref audit, receiptsmaterialbarcode);
                audit.mField = "packaging";
                audit.mOldValue = receiptsmaterialbarcodeOld.mPackaging.ToString();
                audit.mNewValue = receiptsmaterialbarcode.mPackaging.ToString();
                audits.Add(audit);
            }

            // The entries follow the order of the checks above, not the order in which the fields
            // were edited.
            return audits;
        }

        /// <summary>
        /// Fills the header that every entry from one Audit call shares, so each field block only
        /// has to set mField and the two values. The action is always Update, since entries come
        /// only from comparing two versions.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ReceiptsMaterialBarcode receiptsmaterialbarcode) {
            // The user recorded for the change is the one on the new snapshot; the old snapshot's
            // user is never read.
            audit.mUserId = receiptsmaterialbarcode.mUserId;
            audit.mUserFullName = receiptsmaterialbarcode.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ReceiptsMaterialBarcode;
            // The row id comes from mId, converted to int to fit mRowId.
            audit.mRowId = (int)receiptsmaterialbarcode.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
