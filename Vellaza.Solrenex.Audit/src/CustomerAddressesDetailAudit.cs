/*
 * Builds the update audit trail for a customer address row by comparing an edited
 * CustomerAddressesDetail against its earlier copy. Audit checks twelve fields in a fixed order.
 * For each field whose value differs, it adds one BusinessEntities.Audit entry holding the column
 * name and the old and new values as text. LoadCommonData stamps every entry with the editing
 * user, the table, the row id and the Update action, and takes all of these from the new object.
 * Nothing is stored here: the caller gets the collection and decides what to keep.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    public class CustomerAddressesDetailAudit
    {
        /// <summary>
        /// Both arguments are read field by field. Entries come back in the order of the checks
        /// below, not in the order the user made the edits. If no field differs, the returned
        /// collection is empty. Example: when only the city and the zip code changed, two entries
        /// come back, city first and then zip_code.
        /// </summary>
        public static AuditCollection Audit(CustomerAddressesDetail customeraddressesdetail, CustomerAddressesDetail customeraddressesdetailOld)
        {
            AuditCollection collection = new AuditCollection();
            // This starting instance is never added to the collection; every branch below replaces
            // it before use.
            BusinessEntities.Audit audit = new BusinessEntities.Audit();

            if (customeraddressesdetail.mCustomerId != customeraddressesdetailOld.mCustomerId)
            {
                // Each changed field gets its own new Audit, so the field name and values set for
                // one entry cannot carry over into the next.
                audit = new BusinessEntities.Audit();
                // The shared user, table, row and action data is stamped first, and the
                // field-specific values are set on top of it.
                LoadCommonData(ref audit, customeraddressesdetail);
                // The stored field name is the column spelling written here, not the member name,
                // so renaming the member does not change what appears in the audit.
                audit.mField = "customer_id";
                // Both values are kept as text through ToString, so the audit holds the printed
                // form of each value rather than its type.
                audit.mOldValue = customeraddressesdetailOld.mCustomerId.ToString();
                audit.mNewValue = customeraddressesdetail.mCustomerId.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mContactAddress != customeraddressesdetailOld.mContactAddress)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "contact_address";
                audit.mOldValue = customeraddressesdetailOld.mContactAddress.ToString();
                audit.mNewValue = customeraddressesdetail.mContactAddress.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mEmailAddress != customeraddressesdetailOld.mEmailAddress)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "email_address";
                audit.mOldValue = customeraddressesdetailOld.mEmailAddress.ToString();
                audit.mNewValue = customeraddressesdetail.mEmailAddress.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mLotNo != customeraddressesdetailOld.mLotNo)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "lot_no";
                audit.mOldValue = customeraddressesdetailOld.mLotNo.ToString();
                audit.mNewValue = customeraddressesdetail.mLotNo.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mStreet != customeraddressesdetailOld.mStreet)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "street";
                audit.mOldValue = customeraddressesdetailOld.mStreet.ToString();
                audit.mNewValue = customeraddressesdetail.mStreet.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mSubdivision != customeraddressesdetailOld.mSubdivision)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "subdivision";
                audit.mOldValue = customeraddressesdetailOld.mSubdivision.ToString();
                audit.mNewValue = customeraddressesdetail.mSubdivision.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mBarangay != customeraddressesdetailOld.mBarangay)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "barangay";
                audit.mOldValue = customeraddressesdetailOld.mBarangay.ToString();
                audit.mNewValue = customeraddressesdetail.mBarangay.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mCity != customeraddressesdetailOld.mCity)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "city";
                audit.mOldValue = customeraddressesdetailOld.mCity.ToString();
                audit.mNewValue = customeraddressesdetail.mCity.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mProvince != customeraddressesdetailOld.mProvince)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "province";
                audit.mOldValue = customeraddressesdetailOld.mProvince.ToString();
                audit.mNewValue = customeraddressesdetail.mProvince.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mZipCode != customeraddressesdetailOld.mZipCode)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "zip_code";
                audit.mOldValue = customeraddressesdetailOld.mZipCode.ToString();
                audit.mNewValue = customeraddressesdetail.mZipCode.ToString();
                collection.Add(audit);
            }

            if (customeraddressesdetail.mCountry != customeraddressesdetailOld.mCountry)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "country";
                audit.mOldValue = customeraddressesdetailOld.mCountry.ToString();
                audit.mNewValue = customeraddressesdetail.mCountry.ToString();
                collection.Add(audit);
            }

            // A change to the default flag is logged like any other field, with its old and new
            // values in their ToString form.
            if (customeraddressesdetail.mIsDefault != customeraddressesdetailOld.mIsDefault)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, customeraddressesdetail);
                audit.mField = "is_default";
                audit.mOldValue = customeraddressesdetailOld.mIsDefault.ToString();
                audit.mNewValue = customeraddressesdetail.mIsDefault.ToString();
                collection.Add(audit);
            }

            // The caller owns the collection; it holds only entries for fields that differ between
            // the two objects.
            return collection;
        }

        /// <summary>
        /// Fills the columns that every entry from Audit shares. It is called once per changed
        /// field, each time on a fresh Audit. It reads only the new object, so the user recorded is
        /// the one carried on the edited copy.
        /// </summary>
        static void LoadCommonData(ref BusinessEntities.Audit audit, CustomerAddressesDetail customeraddressesdetail)
        {
            audit.mUserId = customeraddressesdetail.mUserId;
            audit.mUserFullName = customeraddressesdetail.mUserFullName;
            // The table enum is narrowed to short to fit the audit's table column; this value
            // tells readers which table mRowId belongs to.
            audit.mTableId = (short)BusinessEntities.Tables.customer_addresses_detail;
            // The row id comes from the new object, so every entry from one call points at the
            // same row.
            audit.mRowId = customeraddressesdetail.mId;
            // The action is always Update, because this class only describes changes between two
            // versions of an existing row.
            audit.mActionId = (byte)Actions.Update;
        }

    }
}
