/*
 * Compares an edited DefaultModuleSettings against its earlier copy and returns one audit record
 * for each of the nine tracked fields whose value differs. Audit runs the checks in a fixed order,
 * so records come out in that order. For each difference it builds a fresh record, has
 * LoadCommonData stamp the shared details, then sets the field label and the old and new text. If
 * no tracked field changed, the returned collection is empty. Both arguments must be non-null,
 * since every check reads members of each.
 */
using Vellaza.Pelnonix.BusinessEntities;
using AuditRecord = Vellaza.Pelnonix.BusinessEntities.Audit;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    /// Holds no state: all work happens in static methods, so nothing carries over from one call to
    /// the next.
    /// </summary>
    public class DefaultModuleSettingsAudit
    {
        /// <summary>
        /// Takes the new state first and the old state second; swapping them would swap every old
        /// and new value in the records. Example: if only mBranchId (3 to 5) and mEwtRate differ,
        /// the result holds two records, branch_id with old 3 and new 5, then ewt_rate.
        /// </summary>
        public static AuditCollection Audit(DefaultModuleSettings defaultmodulesettings, DefaultModuleSettings defaultmodulesettingsOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            AuditRecord audit = new AuditRecord();

            if (defaultmodulesettings.mModuleType != defaultmodulesettingsOld.mModuleType)
            {
                // Each difference gets its own record, created before LoadCommonData fills in the
                // shared details.
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                // The label is fixed text, not derived from the property, so renaming mModuleType
                // would leave the stored label as module_type.
                audit.mField = "module_type";
                // Both values are kept as text through ToString, so the audit stores them in one
                // form whatever the field's type.
                audit.mOldValue = defaultmodulesettingsOld.mModuleType.ToString();
                audit.mNewValue = defaultmodulesettings.mModuleType.ToString();
                auditcollection.Add(audit);
            }
            if (defaultmodulesettings.mCompanyNamesId != defaultmodulesettingsOld.mCompanyNamesId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "company_names_id";
                audit.mOldValue = defaultmodulesettingsOld.mCompanyNamesId.ToString();
                audit.mNewValue = defaultmodulesettings.mCompanyNamesId.ToString();
                auditcollection.Add(audit);
            }
            if (defaultmodulesettings.mBranchId != defaultmodulesettingsOld.mBranchId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "branch_id";
                audit.mOldValue = defaultmodulesettingsOld.mBranchId.ToString();
                audit.mNewValue = defaultmodulesettings.mBranchId.ToString();
                auditcollection.Add(audit);
            }
            if (defaultmodulesettings.mPayeeAccountId != defaultmodulesettingsOld.mPayeeAccountId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "payee_account_id";
                audit.mOldValue = defaultmodulesettingsOld.mPayeeAccountId.ToString();
                audit.mNewValue = defaultmodulesettings.mPayeeAccountId.ToString();
                auditcollection.Add(audit);
            }
            if (defaultmodulesettings.mEwtAccountId != defaultmodulesettingsOld.mEwtAccountId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "ewt_account_id";
                audit.mOldValue = defaultmodulesettingsOld.mEwtAccountId.ToString();
                audit.mNewValue = defaultmodulesettings.mEwtAccountId.ToString();
                auditcollection.Add(audit);
            }
            // The rate is compared with != like the id fields, so any change that the type's
            // inequality detects, however small, yields a record.
            if (defaultmodulesettings.mEwtRate != defaultmodulesettingsOld.mEwtRate)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "ewt_rate";
                audit.mOldValue = defaultmodulesettingsOld.mEwtRate.ToString();
                audit.mNewValue = defaultmodulesettings.mEwtRate.ToString();
                auditcollection.Add(audit);
            }
            if (defaultmodulesettings.mVatableId != defaultmodulesettingsOld.mVatableId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "vatable_id";
                audit.mOldValue = defaultmodulesettingsOld.mVatableId.ToString();
                audit.mNewValue = defaultmodulesettings.mVatableId.ToString();
                auditcollection.Add(audit);
            }
            if (defaultmodulesettings.mTransactionBookId != defaultmodulesettingsOld.mTransactionBookId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "transaction_book_id";
                audit.mOldValue = defaultmodulesettingsOld.mTransactionBookId.ToString();
                audit.mNewValue = defaultmodulesettings.mTransactionBookId.ToString();
                auditcollection.Add(audit);
            }
            if (defaultmodulesettings.mPaymentTypeId != defaultmodulesettingsOld.mPaymentTypeId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, defaultmodulesettings);
                audit.mField = "payment_type_id";
                audit.mOldValue = defaultmodulesettingsOld.mPaymentTypeId.ToString();
                audit.mNewValue = defaultmodulesettings.mPaymentTypeId.ToString();
                auditcollection.Add(audit);
            }
            // This is always the collection created at the top, so callers get an empty collection
            // rather than null when nothing changed.
            return auditcollection;
        }

        /// <summary>
        /// Fills the details shared by every record from this class: user name and row id come from
        /// the new object, never the old one, the table is fixed to the default module settings
        /// table, and the action is always Update.
        /// </summary>
        private static void LoadCommonData(ref AuditRecord audit, DefaultModuleSettings defaultmodulesettings)
        {
            audit.mUserFullName = defaultmodulesettings.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_DefaultModuleSettings;
            audit.mRowId = defaultmodulesettings.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
