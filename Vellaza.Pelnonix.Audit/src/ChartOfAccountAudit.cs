/*
 * Compares a new and an old chart of accounts row field by field and turns each difference into an
 * audit entry that holds the column name plus the old and new values as text. Audit walks a fixed
 * list of fields in order. For each difference it creates a fresh entry, lets LoadCommonData stamp
 * the user, table, row id and update action taken from the new copy, then sets the field name and
 * both values and appends the entry. Nothing is stored or sent here; the caller receives the
 * collection and decides what to do with it.
 */
namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    /// Builds one audit entry per changed column of a chart of accounts row; up to seventeen
    /// entries when every compared field differs.
    /// </summary>
    public class ChartOfAccountAudit
    {
        /// <summary>
        /// The first argument is the new state and the second the old state; a null argument throws
        /// at the first comparison.
        /// </summary>
        public static BusinessEntities.AuditCollection Audit(BusinessEntities.ChartOfAccount chartofaccount, BusinessEntities.ChartOfAccount chartofaccountOld)
        {
            // The collection is created before any check and returned even when no field differs,
            // so callers test its count rather than checking for null.
            var auditCollections = new BusinessEntities.AuditCollection();
            // Replaced before any use; each change adds its own entry.
            var audit = new BusinessEntities.Audit();

            // Each field is checked on its own, so changing account type and name together yields
            // two entries, account_type_id first and then name, following the order of these
            // blocks.
            if (chartofaccount.mAccountClassificationId != chartofaccountOld.mAccountClassificationId)
            {
                audit = new BusinessEntities.Audit();
                // LoadCommonData sets only user, table, row id and action, so calling it first
                // leaves the field name and values below for this block to fill in.
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "account_classification_id";
                // The old value is read from the second argument and the new value from the first;
                // both are kept only as their ToString text, so the entry carries no typed value.
                audit.mOldValue = chartofaccountOld.mAccountClassificationId.ToString();
                audit.mNewValue = chartofaccount.mAccountClassificationId.ToString();
                // The entry is added only after all of its fields are set, so the collection never
                // holds a partly filled entry.
                auditCollections.Add(audit);
            }
            if (chartofaccount.mAccountGroupId != chartofaccountOld.mAccountGroupId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "account_group_id";
                audit.mOldValue = chartofaccountOld.mAccountGroupId.ToString();
                audit.mNewValue = chartofaccount.mAccountGroupId.ToString();
                auditCollections.Add(audit);
            }
            if (chartofaccount.mAccountTypeId != chartofaccountOld.mAccountTypeId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "account_type_id";
                audit.mOldValue = chartofaccountOld.mAccountTypeId.ToString();
                audit.mNewValue = chartofaccount.mAccountTypeId.ToString();
                auditCollections.Add(audit);
            }
            // If code is a string, the comparison is ordinal and case-sensitive, so a change in
            // letter case alone is recorded. A null on one side only throws at ToString.
            if (chartofaccount.mCode != chartofaccountOld.mCode)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "code";
                audit.mOldValue = chartofaccountOld.mCode.ToString();
                audit.mNewValue = chartofaccount.mCode.ToString();
                auditCollections.Add(audit);
            }
            // If name is a string, a name that differs only by trailing spaces compares unequal
            // and is recorded as a change.
            if (chartofaccount.mName != chartofaccountOld.mName)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "name";
                audit.mOldValue = chartofaccountOld.mName.ToString();
                audit.mNewValue = chartofaccount.mName.ToString();
                auditCollections.Add(audit);
            }
            // If remarks and the other text fields below are strings, the null rule described for
            // code applies to each of them as well.
            if (chartofaccount.mRemarks != chartofaccountOld.mRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "remarks";
                audit.mOldValue = chartofaccountOld.mRemarks.ToString();
                audit.mNewValue = chartofaccount.mRemarks.ToString();
                auditCollections.Add(audit);
            }
            // A parent change is logged as the raw id values, not as the account names.
            if (chartofaccount.mParentId != chartofaccountOld.mParentId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "parent_id";
                audit.mOldValue = chartofaccountOld.mParentId.ToString();
                audit.mNewValue = chartofaccount.mParentId.ToString();
                auditCollections.Add(audit);
            }
            // A bool is recorded as "True" or "False", so flipping this flag stores those words as
            // the old and new values.
            if (chartofaccount.mIsPayable != chartofaccountOld.mIsPayable)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "is_payable";
                audit.mOldValue = chartofaccountOld.mIsPayable.ToString();
                audit.mNewValue = chartofaccount.mIsPayable.ToString();
                auditCollections.Add(audit);
            }
            // Like parent_id, the closing account is recorded as raw id text, so reading the trail
            // needs a lookup to find the account behind each id.
            if (chartofaccount.mClosingAccountId != chartofaccountOld.mClosingAccountId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "closing_account_id";
                audit.mOldValue = chartofaccountOld.mClosingAccountId.ToString();
                audit.mNewValue = chartofaccount.mClosingAccountId.ToString();
                auditCollections.Add(audit);
            }
            if (chartofaccount.mIsVat != chartofaccountOld.mIsVat)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "is_vat";
                audit.mOldValue = chartofaccountOld.mIsVat.ToString();
                audit.mNewValue = chartofaccount.mIsVat.ToString();
                auditCollections.Add(audit);
            }
            // If discount is a decimal, values such as 0.5 and 0.50 compare equal and add no
            // entry, even though their ToString text would differ.
            if (chartofaccount.mDiscount != chartofaccountOld.mDiscount)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "discount";
                audit.mOldValue = chartofaccountOld.mDiscount.ToString();
                audit.mNewValue = chartofaccount.mDiscount.ToString();
                auditCollections.Add(audit);
            }
            // The ATC code and its remarks are compared separately, so changing only the remarks
            // yields one atc_remarks entry and no atc_code entry.
            if (chartofaccount.mAtcCode != chartofaccountOld.mAtcCode)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "atc_code";
                audit.mOldValue = chartofaccountOld.mAtcCode.ToString();
                audit.mNewValue = chartofaccount.mAtcCode.ToString();
                auditCollections.Add(audit);
            }
            if (chartofaccount.mAtcRemarks != chartofaccountOld.mAtcRemarks)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "atc_remarks";
                audit.mOldValue = chartofaccountOld.mAtcRemarks.ToString();
                audit.mNewValue = chartofaccount.mAtcRemarks.ToString();
                auditCollections.Add(audit);
            }
            // If this is a decimal or double, ToString follows the current culture, so the text
            // written can differ between machines for the same value.
            if (chartofaccount.mVatableRate != chartofaccountOld.mVatableRate)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "vatable_rate";
                audit.mOldValue = chartofaccountOld.mVatableRate.ToString();
                audit.mNewValue = chartofaccount.mVatableRate.ToString();
                auditCollections.Add(audit);
            }
            // If normal balance is an enum, ToString records the member name rather than its
            // number, so renaming a member changes the text written for later updates.
            if (chartofaccount.mNormalBalance != chartofaccountOld.mNormalBalance)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "normal_balance";
                audit.mOldValue = chartofaccountOld.mNormalBalance.ToString();
                audit.mNewValue = chartofaccount.mNormalBalance.ToString();
                auditCollections.Add(audit);
            }
            if (chartofaccount.mBankReconAccount != chartofaccountOld.mBankReconAccount)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "bank_recon_account";
                audit.mOldValue = chartofaccountOld.mBankReconAccount.ToString();
                audit.mNewValue = chartofaccount.mBankReconAccount.ToString();
                auditCollections.Add(audit);
            }
            // This is the last check. A field added to the entity is audited only once a block
            // like these is added, and the column-name string is not checked against the entity,
            // so a misspelt name is stored as written.
            if (chartofaccount.mExcludeQap != chartofaccountOld.mExcludeQap)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, chartofaccount);
                audit.mField = "exclude_qap";
                audit.mOldValue = chartofaccountOld.mExcludeQap.ToString();
                audit.mNewValue = chartofaccount.mExcludeQap.ToString();
                auditCollections.Add(audit);
            }

            // The result holds between zero and seventeen entries, in check order, and all of them
            // share the same user, table, row id and action.
            return auditCollections;
        }

        /// <summary>
        /// Shared fields for this table: table id 11 and action 2. The row id is taken from the new
        /// copy.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.ChartOfAccount chartofaccount)
        {
            // The user name comes from the new copy, so each entry credits whoever is set on the
            // incoming state, not on the stored one.
            audit.mUserFullName = chartofaccount.mUserFullName;
            // The table id is an enum member cast to int, so every entry built by this class
            // carries the same table id.
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_ChartOfAccount;
            audit.mRowId = chartofaccount.mId;
            // Every entry is marked as an update; this class has no path that records an insert or
            // a delete.
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
