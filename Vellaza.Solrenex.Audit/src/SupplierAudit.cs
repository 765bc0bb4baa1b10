/*
 * Compares two snapshots of a supplier column by column and turns each difference into an update
 * entry for the audit log. Audit runs a fixed sequence of comparisons. For every mismatch it
 * creates an entry, has LoadCommonData stamp user, table, row and action from the new snapshot,
 * then sets a column-style field name and both values as text. Nothing is kept between calls; the
 * collection built during one call is the only shared data, and nothing is written anywhere, so
 * the caller decides what happens to the entries.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    /// <summary>
    /// The class has only static members and no fields, so callers use SupplierAudit.Audit directly
    /// and concurrent calls share no data.
    /// </summary>
    public class SupplierAudit
    {
        /// <summary>
        /// Compares a new and an old supplier and returns one update entry per changed field, in
        /// the order checked below. It returns an empty collection when nothing differs. Argument
        /// order matters: the first is the new version and supplies user and row for every entry.
        /// </summary>
        public static AuditCollection Audit(Supplier supplier, Supplier supplierOld)
        {
            // Created once per call and returned as is. Entries go in the order of the checks
            // below, so if both tin and name changed, the result holds name first and tin second,
            // whatever order the edits were made in.
            AuditCollection AuditCollection = new AuditCollection();
			// This initial object is never added. Each branch that matches assigns a new one
			// before use, so this one only gives the variable a starting value.
			Audit Audit = new Audit();
			
			// String fields are compared by content with !=, so reassigning equal text adds no
			// entry.
			if (supplier.mName != supplierOld.mName)
            {
                // A new object for each changed field keeps the entries in the collection
                // separate.
                Audit = new Audit();
                // The shared fields come from supplier, not supplierOld, so the entry carries the
                // user and row id of the new snapshot.
                LoadCommonData(ref Audit, supplier);
                // The stored name is a literal, so renaming the property leaves the log unchanged.
                // Changing the literal would put later entries for this column under a different
                // name from the earlier ones.
                Audit.mField = "name";
                // Old comes from supplierOld and new from supplier. If the name changes from X to
                // Y, mOldValue is "X" and mNewValue is "Y". Passing the arguments swapped would
                // reverse them.
                Audit.mOldValue = supplierOld.mName.ToString();
                Audit.mNewValue = supplier.mName.ToString();
                // Added only after every field is set. This object is not touched again because
                // the next matching branch makes its own.
                AuditCollection.Add(Audit);
            }
            // Each check stands alone, so one call can return anywhere from zero entries up to one
            // per check. A supplier whose name and address both changed gets two entries.
            if (supplier.mAddress != supplierOld.mAddress)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "address";
                Audit.mOldValue = supplierOld.mAddress.ToString();
                Audit.mNewValue = supplier.mAddress.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mTin != supplierOld.mTin)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "tin";
                Audit.mOldValue = supplierOld.mTin.ToString();
                Audit.mNewValue = supplier.mTin.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mContactNo != supplierOld.mContactNo)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "contact_no";
                Audit.mOldValue = supplierOld.mContactNo.ToString();
                Audit.mNewValue = supplier.mContactNo.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mSalesPerson != supplierOld.mSalesPerson)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "sales_person";
                Audit.mOldValue = supplierOld.mSalesPerson.ToString();
                Audit.mNewValue = supplier.mSalesPerson.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mVatRegistered != supplierOld.mVatRegistered)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "vat_registered";
                Audit.mOldValue = supplierOld.mVatRegistered.ToString();
                Audit.mNewValue = supplier.mVatRegistered.ToString();
                AuditCollection.Add(Audit);
            }
            // Rates and tax amounts are stored as ToString text, so their format follows the
            // current culture.
            if (supplier.mVatRate != supplierOld.mVatRate)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "vat_rate";
                // If vat_rate is the only difference, the returned collection holds exactly this
                // one entry, with vat_rate as the field and the two rates as text.
                Audit.mOldValue = supplierOld.mVatRate.ToString();
                Audit.mNewValue = supplier.mVatRate.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mWithholdingTax != supplierOld.mWithholdingTax)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "withholding_tax";
                Audit.mOldValue = supplierOld.mWithholdingTax.ToString();
                Audit.mNewValue = supplier.mWithholdingTax.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mBusinessStyle != supplierOld.mBusinessStyle)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "business_style";
                Audit.mOldValue = supplierOld.mBusinessStyle.ToString();
                Audit.mNewValue = supplier.mBusinessStyle.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mPost != supplierOld.mPost)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                // QuotationAudit also logs a field called post. The table id stamped by
                // LoadCommonData, not the field name, tells the two apart.
                Audit.mField = "post";
                Audit.mOldValue = supplierOld.mPost.ToString();
                Audit.mNewValue = supplier.mPost.ToString();
                AuditCollection.Add(Audit);
            }
            // The stored field names are lowercase column-style names and are not derived from the
            // property names.
            if (supplier.mCode != supplierOld.mCode)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "code";
                Audit.mOldValue = supplierOld.mCode.ToString();
                Audit.mNewValue = supplier.mCode.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mFaxNo != supplierOld.mFaxNo)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "fax_no";
                Audit.mOldValue = supplierOld.mFaxNo.ToString();
                Audit.mNewValue = supplier.mFaxNo.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mAtcCodeId != supplierOld.mAtcCodeId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                // The raw value of each reference field is stored exactly as it prints. No lookup
                // of what the id refers to happens here, so a reader of the log must resolve it.
                Audit.mField = "atc_code_id";
                Audit.mOldValue = supplierOld.mAtcCodeId.ToString();
                Audit.mNewValue = supplier.mAtcCodeId.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mTypeOfIndustryId != supplierOld.mTypeOfIndustryId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "type_of_industry_id";
                Audit.mOldValue = supplierOld.mTypeOfIndustryId.ToString();
                Audit.mNewValue = supplier.mTypeOfIndustryId.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mBankId != supplierOld.mBankId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "bank_id";
                Audit.mOldValue = supplierOld.mBankId.ToString();
                Audit.mNewValue = supplier.mBankId.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mAccountNo != supplierOld.mAccountNo)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "account_no";
                Audit.mOldValue = supplierOld.mAccountNo.ToString();
                Audit.mNewValue = supplier.mAccountNo.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mPayableTo != supplierOld.mPayableTo)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "payable_to";
                Audit.mOldValue = supplierOld.mPayableTo.ToString();
                Audit.mNewValue = supplier.mPayableTo.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mPaymentType != supplierOld.mPaymentType)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "payment_type";
                Audit.mOldValue = supplierOld.mPaymentType.ToString();
                Audit.mNewValue = supplier.mPaymentType.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mPaymentTerms != supplierOld.mPaymentTerms)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "payment_terms";
                Audit.mOldValue = supplierOld.mPaymentTerms.ToString();
                Audit.mNewValue = supplier.mPaymentTerms.ToString();
                AuditCollection.Add(Audit);
            }
            // The property is mCheckIfIndividual, but the field is logged as "individual".
            // Anything reading the log must use the stored name.
            if (supplier.mCheckIfIndividual != supplierOld.mCheckIfIndividual)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                // The old and new values are whatever mCheckIfIndividual prints as. No mapping to
                // other text is done.
                Audit.mField = "individual";
                Audit.mOldValue = supplierOld.mCheckIfIndividual.ToString();
                Audit.mNewValue = supplier.mCheckIfIndividual.ToString();
                AuditCollection.Add(Audit);
            }
            // The individual's name parts are logged as lastname, firstname and middlename,
            // without the Indi prefix used by the properties.
            if (supplier.mIndiLastname != supplierOld.mIndiLastname)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "lastname";
                Audit.mOldValue = supplierOld.mIndiLastname.ToString();
                Audit.mNewValue = supplier.mIndiLastname.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mIndiFirstname != supplierOld.mIndiFirstname)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "firstname";
                Audit.mOldValue = supplierOld.mIndiFirstname.ToString();
                Audit.mNewValue = supplier.mIndiFirstname.ToString();
                AuditCollection.Add(Audit);
            }
            if (supplier.mIndiMiddlename != supplierOld.mIndiMiddlename)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, supplier);
                Audit.mField = "middlename";
                Audit.mOldValue = supplierOld.mIndiMiddlename.ToString();
                Audit.mNewValue = supplier.mIndiMiddlename.ToString();
                AuditCollection.Add(Audit);
            }
			
			// Returning is the only output. Nothing is saved here, so the entries reach the log
			// only if the caller persists them.
			return AuditCollection;
        }

        /// <summary>
        /// Table number 5 and the new version's id identify the supplier row for every entry.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Supplier supplier)
        {
            // User id and full name are copied from the snapshot passed in. If they were not set
            // on the new supplier, every entry carries whatever values those fields hold.
            audit.mUserId = supplier.mUserId;
            audit.mUserFullName = supplier.mUserFullName;
            // Readers that look up supplier entries by table must use the same enum value. The
            // field names alone do not identify the table.
            audit.mTableId = (int)Tables.syBa_Supplier;
			// The row id is the new snapshot's. If the two snapshots have different ids, the old
			// values are still filed under this row.
			audit.mRowId = supplier.mId;
			// Always logged as an update, whatever field changed.
			audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Data.ActionType.kUpdate;
        }
    }
}
