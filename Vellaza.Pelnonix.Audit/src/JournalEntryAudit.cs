/*
 * Compares an edited JournalEntry with its earlier copy and returns one audit record for each of
 * twelve fields that differ: creation date, company, branch, transaction number, remarks, and the
 * prepared, validated and cancelled details. Audit checks them in that fixed order and builds a
 * fresh record for each difference. It has LoadCommonData stamp the shared details, then sets the
 * label and the old and new text. If nothing changed, the collection is empty, and both arguments
 * must be non-null.
 */
using Vellaza.Pelnonix.BusinessEntities;
using AuditRecord = Vellaza.Pelnonix.BusinessEntities.Audit;

namespace Vellaza.Pelnonix.Audit
{
    public class JournalEntryAudit
    {
        /// <summary>
        /// New state first, old second. Example: if mCancelledBy, mCancelledDate and
        /// mCancelledRemarks all differ, the result holds three records in that order, each with
        /// its row id taken from the new entry's mId.
        /// </summary>
        public static AuditCollection Audit(JournalEntry journalentry, JournalEntry journalentryOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            AuditRecord audit = new AuditRecord();

            // Dates are compared with != and stored through ToString, so the logged text follows
            // the value's default string form.
            if (journalentry.mDateCreated != journalentryOld.mDateCreated)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "date_created";
                audit.mOldValue = journalentryOld.mDateCreated.ToString();
                audit.mNewValue = journalentry.mDateCreated.ToString();
                auditcollection.Add(audit);
            }
            // Company and branch ids are logged as separate records, even when both change
            // together.
            if (journalentry.mCompanyNamesId != journalentryOld.mCompanyNamesId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "company_names_id";
                audit.mOldValue = journalentryOld.mCompanyNamesId.ToString();
                audit.mNewValue = journalentry.mCompanyNamesId.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mBranchId != journalentryOld.mBranchId)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "branch_id";
                audit.mOldValue = journalentryOld.mBranchId.ToString();
                audit.mNewValue = journalentry.mBranchId.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mTrxNo != journalentryOld.mTrxNo)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "trx_no";
                audit.mOldValue = journalentryOld.mTrxNo.ToString();
                audit.mNewValue = journalentry.mTrxNo.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mRemarks != journalentryOld.mRemarks)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "remarks";
                audit.mOldValue = journalentryOld.mRemarks.ToString();
                audit.mNewValue = journalentry.mRemarks.ToString();
                auditcollection.Add(audit);
            }
            // Each person field and its date are checked separately, so changing both yields two
            // records, for example prepared_by and prepared_by_date.
            if (journalentry.mPreparedBy != journalentryOld.mPreparedBy)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "prepared_by";
                audit.mOldValue = journalentryOld.mPreparedBy.ToString();
                audit.mNewValue = journalentry.mPreparedBy.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mPreparedByDate != journalentryOld.mPreparedByDate)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "prepared_by_date";
                audit.mOldValue = journalentryOld.mPreparedByDate.ToString();
                audit.mNewValue = journalentry.mPreparedByDate.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mValidateBy != journalentryOld.mValidateBy)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "validate_by";
                audit.mOldValue = journalentryOld.mValidateBy.ToString();
                audit.mNewValue = journalentry.mValidateBy.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mValidateByDate != journalentryOld.mValidateByDate)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "validate_by_date";
                audit.mOldValue = journalentryOld.mValidateByDate.ToString();
                audit.mNewValue = journalentry.mValidateByDate.ToString();
                auditcollection.Add(audit);
            }
            // The three cancellation fields are also independent checks; a change to only the
            // remarks logs only cancelled_remarks.
            if (journalentry.mCancelledBy != journalentryOld.mCancelledBy)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "cancelled_by";
                audit.mOldValue = journalentryOld.mCancelledBy.ToString();
                audit.mNewValue = journalentry.mCancelledBy.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mCancelledDate != journalentryOld.mCancelledDate)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "cancelled_date";
                audit.mOldValue = journalentryOld.mCancelledDate.ToString();
                audit.mNewValue = journalentry.mCancelledDate.ToString();
                auditcollection.Add(audit);
            }
            if (journalentry.mCancelledRemarks != journalentryOld.mCancelledRemarks)
            {
                audit = new AuditRecord();
                LoadCommonData(ref audit, journalentry);
                audit.mField = "cancelled_remarks";
                audit.mOldValue = journalentryOld.mCancelledRemarks.ToString();
                audit.mNewValue = journalentry.mCancelledRemarks.ToString();
                auditcollection.Add(audit);
            }
            // This is always the collection created at the top, so callers get an empty collection
            // rather than null.
            return auditcollection;
        }

        /// <summary>
        /// Stamps the user name and row id from the new entry, the journal entry table, and the
        /// Update action; the old entry's user name is never read.
        /// </summary>
        private static void LoadCommonData(ref AuditRecord audit, JournalEntry journalentry)
        {
            audit.mUserFullName = journalentry.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_JournalEntry;
            audit.mRowId = journalentry.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
