/*
 * Compares a personnel record with its previous copy and returns an AuditCollection holding one
 * update entry per differing field, in the fixed order the checks are written. For each
 * difference, Audit creates a new entry, lets LoadCommonData stamp the user, table, row and action
 * taken from the new copy, and then sets the field name and the old and new text. No state is kept
 * between calls, so the result depends only on the two copies passed in. Identical copies give an
 * empty collection.
 */
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    /// <summary>
    /// Builds audit entries for a personnel record, covering identity, contact, payment and tax
    /// fields.
    /// </summary>
    public class PersonnelAudit
    {
        /// <summary>
        /// Both copies must be non-null. String fields that differ must also be non-null on both
        /// sides, because ToString is called on them.
        /// </summary>
        public static AuditCollection Audit(Personnel personnel, Personnel personnelOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            // This first instance is never added to the collection. Every branch replaces it with
            // a new object before filling it, so no two entries are the same object.
            BusinessEntities.Audit audit = new BusinessEntities.Audit();
            if (personnel.mName != personnelOld.mName)
            {
                audit = new BusinessEntities.Audit();
                // Common data is loaded before the field-specific values. LoadCommonData touches
                // only the user, table, row and action fields, so this order leaves mField and the
                // values to be set afterward.
                LoadCommonData(ref audit, personnel);
                audit.mField = "name";
                // The old text is read from personnelOld and the new text from personnel. Passing
                // the arguments in the wrong order would invert every logged change.
                audit.mOldValue = personnelOld.mName.ToString();
                audit.mNewValue = personnel.mName.ToString();
                auditCollection.Add(audit);
            }
            if (personnel.mAbbreviation != personnelOld.mAbbreviation)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "abbreviation";
                audit.mOldValue = personnelOld.mAbbreviation.ToString();
                audit.mNewValue = personnel.mAbbreviation.ToString();
                auditCollection.Add(audit);
            }
            // The tax number is logged in full, unlike the password further down.
            if (personnel.mTinNo != personnelOld.mTinNo)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "tin_no";
                audit.mOldValue = personnelOld.mTinNo.ToString();
                audit.mNewValue = personnel.mTinNo.ToString();
                auditCollection.Add(audit);
            }
            if (personnel.mDesignation != personnelOld.mDesignation)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "designation";
                audit.mOldValue = personnelOld.mDesignation.ToString();
                audit.mNewValue = personnel.mDesignation.ToString();
                auditCollection.Add(audit);
            }
            if (personnel.mEmail != personnelOld.mEmail)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "email";
                audit.mOldValue = personnelOld.mEmail.ToString();
                audit.mNewValue = personnel.mEmail.ToString();
                auditCollection.Add(audit);
            }
            // The password is compared, but both logged values are fixed asterisks, so the audit
            // shows that it changed without holding either value.
            if (personnel.mAppPassword != personnelOld.mAppPassword)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "app_password";
                // Both sides get the same mask text, so this entry only shows that a change
                // happened.
                audit.mOldValue = "********";
                audit.mNewValue = "********";
                auditCollection.Add(audit);
            }
            if (personnel.mPost != personnelOld.mPost)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "post";
                audit.mOldValue = personnelOld.mPost.ToString();
                audit.mNewValue = personnel.mPost.ToString();
                auditCollection.Add(audit);
            }
            if (personnel.mBankId != personnelOld.mBankId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "bank_id";
                // The bank is logged as its id text, so a reader of the audit must resolve the
                // bank itself.
                audit.mOldValue = personnelOld.mBankId.ToString();
                audit.mNewValue = personnel.mBankId.ToString();
                auditCollection.Add(audit);
            }
            if (personnel.mPayableTo != personnelOld.mPayableTo)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "payable_to";
                audit.mOldValue = personnelOld.mPayableTo.ToString();
                audit.mNewValue = personnel.mPayableTo.ToString();
                auditCollection.Add(audit);
            }
            if (personnel.mPaymentType != personnelOld.mPaymentType)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "payment_type";
                audit.mOldValue = personnelOld.mPaymentType.ToString();
                // The payment type is logged as whatever its ToString gives, with no mapping to a
                // label.
                audit.mNewValue = personnel.mPaymentType.ToString();
                auditCollection.Add(audit);
            }
            // Payment terms, ATC code and tax rate each produce their own entry, so one edit can
            // yield many rows that share a user and row id.
            if (personnel.mPaymentTerms != personnelOld.mPaymentTerms)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "payment_terms";
                audit.mOldValue = personnelOld.mPaymentTerms.ToString();
                audit.mNewValue = personnel.mPaymentTerms.ToString();
                auditCollection.Add(audit);
            }
            if (personnel.mAtcCodeId != personnelOld.mAtcCodeId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "atc_code_id";
                audit.mOldValue = personnelOld.mAtcCodeId.ToString();
                // The ATC code is logged as its id text, like the bank.
                audit.mNewValue = personnel.mAtcCodeId.ToString();
                auditCollection.Add(audit);
            }
            // The tax rate is written with ToString in the current culture, so the decimal
            // separator can vary between machines.
            if (personnel.mTaxRate != personnelOld.mTaxRate)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, personnel);
                audit.mField = "tax_rate";
                audit.mOldValue = personnelOld.mTaxRate.ToString();
                audit.mNewValue = personnel.mTaxRate.ToString();
                auditCollection.Add(audit);
            }
            // Entries follow the check order. For example, an edit that changes email and tax rate
            // returns two entries, email first and then tax_rate.
            return auditCollection;
        }

        /// <summary>
        /// Personnel entries use table id 0x06 and action id 0x02.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, Personnel personnel)
        {
            // The user and full name come from the edited copy, so the entry credits the user set
            // on personnel, not on personnelOld.
            audit.mUserId = personnel.mUserId;
            audit.mUserFullName = personnel.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Personnel;
            // The row id comes from the new copy's mId. The ids of the two copies are never
            // compared, so a difference in mId is not logged as a field of its own.
            audit.mRowId = personnel.mId;
            // Every entry built here is marked as an update. No insert or delete entries are
            // produced by this class.
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
