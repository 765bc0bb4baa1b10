/*
 * Builds the audit trail for an edit to a service invoice by comparing the saved version with the
 * edited one, field by field. Audit checks a fixed list of fields in turn. For each field that
 * differs, it makes a new entry, lets LoadCommonData stamp it with the user, the table, the row id
 * and the update action, and then sets the column name and both values as text. Entries come back
 * in the order of the checks, and an empty collection means no listed field changed. Changes to
 * the checked-by or approved-by ids can also save a notification during the comparison.
 */
namespace Vellaza.Solrenex.Audit
{
    #region Using Directives

    using Vellaza.Solrenex.BusinessEntities;
    using Vellaza.Solrenex.Dal;
    #endregion

    #region ServiceInvoiceAudit
    /// <summary>
    /// Represents the class for auditing service invoice changes.
    /// </summary>
    public class ServiceInvoiceAudit
    {
        #region Methods

        /// <summary>
        /// serviceinvoice is the edited version and serviceinvoiceOld is the one it replaces. The
        /// user, the row id and the new values come from the first; the old values and the invoice
        /// number used in notifications come from the second. Both must be non-null, since every
        /// check reads a member of each.
        /// </summary>
        public static AuditCollection Audit(ServiceInvoice serviceinvoice, ServiceInvoice serviceinvoiceOld)
        {
            AuditCollection lackAuditDetails = new AuditCollection();
            Audit audit = new Audit();

            // Each check creates its own Audit before filling it, so no value from an earlier
            // field's entry carries over into the next one added to the collection.
            if (serviceinvoice.mDate != serviceinvoiceOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                // Fields are recorded under a lower-case, underscore-separated name such as date
                // or customer_id, not under the member name.
                audit.mField = "date";
                // The comparison uses the members themselves, but the trail keeps only the
                // ToString text of the old and new values.
                audit.mOldValue = serviceinvoiceOld.mDate.ToString();
                audit.mNewValue = serviceinvoice.mDate.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mCustomerId != serviceinvoiceOld.mCustomerId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "customer_id";
                audit.mOldValue = serviceinvoiceOld.mCustomerId.ToString();
                audit.mNewValue = serviceinvoice.mCustomerId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mCompanyId != serviceinvoiceOld.mCompanyId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "company_id";
                audit.mOldValue = serviceinvoiceOld.mCompanyId.ToString();
                audit.mNewValue = serviceinvoice.mCompanyId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mModeOfPaymentId != serviceinvoiceOld.mModeOfPaymentId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "mode_of_payment_id";
                audit.mOldValue = serviceinvoiceOld.mModeOfPaymentId.ToString();
                audit.mNewValue = serviceinvoice.mModeOfPaymentId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mPreparedById != serviceinvoiceOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "prepared_by_id";
                audit.mOldValue = serviceinvoiceOld.mPreparedById.ToString();
                audit.mNewValue = serviceinvoice.mPreparedById.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mCheckedById != serviceinvoiceOld.mCheckedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "checked_by_id";
                audit.mOldValue = serviceinvoiceOld.mCheckedById.ToString();
                audit.mNewValue = serviceinvoice.mCheckedById.ToString();

                lackAuditDetails.Add(audit);

                // A notification is saved only when the new checker id is positive. A change from
                // 0 to 5 logs an entry and saves a notification, while a change from 5 to 0 logs
                // the entry with no notification. It is written at once through
                // NotificationLogsDB, whatever the caller later does with the returned collection.
                // Its message is the old invoice's number, a space, then the checked text.
                if (serviceinvoice.mCheckedById > 0)
                    NotificationLogsDB.SaveNotif(serviceinvoice.mUserId, serviceinvoice.mId, string.Format("{0} {1}", serviceinvoiceOld.mNumber, NotificationLogsMessages.transaction_checked), Modules.ServiceInvoice.ToString(), NotificationLogsMessages.transaction);
            }
            if (serviceinvoice.mApprovedById != serviceinvoiceOld.mApprovedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "approved_by_id";
                audit.mOldValue = serviceinvoiceOld.mApprovedById.ToString();
                audit.mNewValue = serviceinvoice.mApprovedById.ToString();

                lackAuditDetails.Add(audit);

                // The same rule applies as for the checker: only a positive new approver id saves
                // a notification, here with the approved text after the old invoice number.
                if (serviceinvoice.mApprovedById > 0)
                    NotificationLogsDB.SaveNotif(serviceinvoice.mUserId, serviceinvoice.mId, string.Format("{0} {1}", serviceinvoiceOld.mNumber, NotificationLogsMessages.transaction_approved), Modules.ServiceInvoice.ToString(), NotificationLogsMessages.transaction);
            }
            if (serviceinvoice.mRemarks != serviceinvoiceOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "remarks";
                audit.mOldValue = serviceinvoiceOld.mRemarks.ToString();
                audit.mNewValue = serviceinvoice.mRemarks.ToString();

                lackAuditDetails.Add(audit);
            }
            // post is compared like any other field; a change in either direction gives a single
            // entry and no notification.
            if (serviceinvoice.mPost != serviceinvoiceOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "post";
                audit.mOldValue = serviceinvoiceOld.mPost.ToString();
                audit.mNewValue = serviceinvoice.mPost.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mDiscountType != serviceinvoiceOld.mDiscountType)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "discount_type";
                audit.mOldValue = serviceinvoiceOld.mDiscountType.ToString();
                audit.mNewValue = serviceinvoice.mDiscountType.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mDiscountValue != serviceinvoiceOld.mDiscountValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "discount_value";
                audit.mOldValue = serviceinvoiceOld.mDiscountValue.ToString();
                audit.mNewValue = serviceinvoice.mDiscountValue.ToString();

                lackAuditDetails.Add(audit);
            }
            // The VAT-inclusive, VAT and exempt flags are checked one by one, so toggling two of
            // them in the same edit gives two separate entries.
            if (serviceinvoice.mIsVatInclusive != serviceinvoiceOld.mIsVatInclusive)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "is_vat_inclusive";
                audit.mOldValue = serviceinvoiceOld.mIsVatInclusive.ToString();
                audit.mNewValue = serviceinvoice.mIsVatInclusive.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mIsVat != serviceinvoiceOld.mIsVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "is_vat";
                audit.mOldValue = serviceinvoiceOld.mIsVat.ToString();
                audit.mNewValue = serviceinvoice.mIsVat.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mVatValue != serviceinvoiceOld.mVatValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "vat_value";
                audit.mOldValue = serviceinvoiceOld.mVatValue.ToString();
                audit.mNewValue = serviceinvoice.mVatValue.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mIsExempt != serviceinvoiceOld.mIsExempt)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "is_exempt";
                audit.mOldValue = serviceinvoiceOld.mIsExempt.ToString();
                audit.mNewValue = serviceinvoice.mIsExempt.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mWithQuote != serviceinvoiceOld.mWithQuote)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "with_quote";
                audit.mOldValue = serviceinvoiceOld.mWithQuote.ToString();
                audit.mNewValue = serviceinvoice.mWithQuote.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mSubjectForEmail != serviceinvoiceOld.mSubjectForEmail)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "subject_for_email";
                audit.mOldValue = serviceinvoiceOld.mSubjectForEmail.ToString();
                audit.mNewValue = serviceinvoice.mSubjectForEmail.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mNotes != serviceinvoiceOld.mNotes)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "notes";
                audit.mOldValue = serviceinvoiceOld.mNotes.ToString();
                audit.mNewValue = serviceinvoice.mNotes.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.mPaymentTerms != serviceinvoiceOld.mPaymentTerms)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "payment_terms";
                audit.mOldValue = serviceinvoiceOld.mPaymentTerms.ToString();
                audit.mNewValue = serviceinvoice.mPaymentTerms.ToString();

                lackAuditDetails.Add(audit);
            }
            // is_browse_ap is the last field checked. Any member of the invoice not named in these
            // checks can change without leaving an entry.
            if (serviceinvoice.mIsBrowseAp != serviceinvoiceOld.mIsBrowseAp)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.mField = "is_browse_ap";
                audit.mOldValue = serviceinvoiceOld.mIsBrowseAp.ToString();
                audit.mNewValue = serviceinvoice.mIsBrowseAp.ToString();

                lackAuditDetails.Add(audit);
            }

            // The entries are only built here and handed back for the caller to store. The only
            // thing this method writes itself is the notifications.
            return lackAuditDetails;
        }

        /// <summary>
        /// Fills the parts that are the same for every entry of one comparison. audit is passed by
        /// ref so the writes reach the caller's variable whether Audit is a class or a struct. The
        /// user and row come from the edited invoice, the table id is the syBa_ServiceInvoice
        /// member of Tables cast to int, and the action is Update, so every entry made here is
        /// marked as an update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ServiceInvoice serviceinvoice)
        {
            audit.mUserId = serviceinvoice.mUserId;
            audit.mUserFullName = serviceinvoice.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ServiceInvoice;
            audit.mRowId = serviceinvoice.mId;
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion
    }
    #endregion
}
