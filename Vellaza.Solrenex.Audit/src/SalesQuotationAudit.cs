/*
 * Builds the audit trail for an edited sales quotation by checking fifteen header fields of the
 * new object against the old one. For each field that differs, Audit creates an entry, lets
 * LoadCommonData fill the user, table, row and action from the updated quotation, then records a
 * fixed label with the old and new values as text. The collection keeps the check order, and it
 * stays empty when nothing changed.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class SalesQuotationAudit
    {
        /// <summary>
        /// Neither quotation may be null, because fields are read from both without a check. The
        /// result holds up to fifteen entries, one for each check that finds a difference.
        /// </summary>
        public static AuditCollection Audit(SalesQuotation salesquotation, SalesQuotation salesquotationOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            // Each check adds at most one entry, so a field that changed yields exactly one entry
            // however many times it was edited before saving.
            if (salesquotation.mNumber != salesquotationOld.mNumber)
            {
                // Each change gets a new entry object, so earlier entries keep their own label and
                // values.
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "number";
                audit.mOldValue = salesquotationOld.mNumber.ToString();
                audit.mNewValue = salesquotation.mNumber.ToString();
                auditCollection.Add(audit);
            }
            // Example: if only the date changed, the result is a single entry with field "date"
            // and both dates in text form.
            if (salesquotation.mDate != salesquotationOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "date";
                audit.mOldValue = salesquotationOld.mDate.ToString();
                audit.mNewValue = salesquotation.mDate.ToString();
                auditCollection.Add(audit);
            }
            // The expiry date and the expiry flag at the end are checked on their own. Turning on
            // the flag and setting a date gives two entries: "expiry_date" here and
            // "is_expiry_date" last.
            if (salesquotation.mExpiryDate != salesquotationOld.mExpiryDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "expiry_date";
                audit.mOldValue = salesquotationOld.mExpiryDate.ToString();
                audit.mNewValue = salesquotation.mExpiryDate.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mCustomerId != salesquotationOld.mCustomerId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "customer_id";
                audit.mOldValue = salesquotationOld.mCustomerId.ToString();
                audit.mNewValue = salesquotation.mCustomerId.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mScope != salesquotationOld.mScope)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "scope";
                audit.mOldValue = salesquotationOld.mScope.ToString();
                audit.mNewValue = salesquotation.mScope.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mTechnologies != salesquotationOld.mTechnologies)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "technologies";
                audit.mOldValue = salesquotationOld.mTechnologies.ToString();
                audit.mNewValue = salesquotation.mTechnologies.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mCurrencyById != salesquotationOld.mCurrencyById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "currency_by_id";
                audit.mOldValue = salesquotationOld.mCurrencyById.ToString();
                audit.mNewValue = salesquotation.mCurrencyById.ToString();
                auditCollection.Add(audit);
            }
            // The label is a literal string. Changing it changes what the audit trail shows, even
            // though the member compared stays the same.
            if (salesquotation.mAmountsAre != salesquotationOld.mAmountsAre)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "amounts_are";
                audit.mOldValue = salesquotationOld.mAmountsAre.ToString();
                audit.mNewValue = salesquotation.mAmountsAre.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mPreparedById != salesquotationOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "prepared_by_id";
                audit.mOldValue = salesquotationOld.mPreparedById.ToString();
                audit.mNewValue = salesquotation.mPreparedById.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mWithQuote != salesquotationOld.mWithQuote)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "with_quote";
                audit.mOldValue = salesquotationOld.mWithQuote.ToString();
                audit.mNewValue = salesquotation.mWithQuote.ToString();
                auditCollection.Add(audit);
            }
            // The "post" field is audited like any other field. A change to it adds an entry and
            // has no other effect here.
            if (salesquotation.mPost != salesquotationOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "post";
                audit.mOldValue = salesquotationOld.mPost.ToString();
                audit.mNewValue = salesquotation.mPost.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mStatusById != salesquotationOld.mStatusById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "status_by_id";
                audit.mOldValue = salesquotationOld.mStatusById.ToString();
                audit.mNewValue = salesquotation.mStatusById.ToString();
                auditCollection.Add(audit);
            }
            // The subject and notes are compared with != on the members as declared, and each side
            // is turned to text with ToString for storage.
            if (salesquotation.mSubjectForEmail != salesquotationOld.mSubjectForEmail)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "subject_for_email";
                audit.mOldValue = salesquotationOld.mSubjectForEmail.ToString();
                audit.mNewValue = salesquotation.mSubjectForEmail.ToString();
                auditCollection.Add(audit);
            }
            if (salesquotation.mNotes != salesquotationOld.mNotes)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "notes";
                audit.mOldValue = salesquotationOld.mNotes.ToString();
                audit.mNewValue = salesquotation.mNotes.ToString();
                auditCollection.Add(audit);
            }
            // This is the last check, so when the flag changes its entry always sits at the end of
            // the collection.
            if (salesquotation.mIsExpiryDate != salesquotationOld.mIsExpiryDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, salesquotation);
                audit.mField = "is_expiry_date";
                audit.mOldValue = salesquotationOld.mIsExpiryDate.ToString();
                audit.mNewValue = salesquotation.mIsExpiryDate.ToString();
                auditCollection.Add(audit);
            }

            // Changes to number and notes give two entries in that order, since entries follow the
            // checks above.
            return auditCollection;
        }
        /// <summary>
        /// Stamps the shared part of each entry: the user, the fixed quotation table id, the row
        /// and the action.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, SalesQuotation salesquotation)
        {
            // The user name and id come from the updated quotation, not the stored one.
            audit.mUserId = salesquotation.mUserId;
            audit.mUserFullName = salesquotation.mUserFullName;
            audit.mTableId = (int)Tables.syBa_SalesQuotation;
            // The row id is the quotation's mId, which links every entry back to the edited
            // record.
            audit.mRowId = salesquotation.mId;
            // Every entry from this class is marked as an update.
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
