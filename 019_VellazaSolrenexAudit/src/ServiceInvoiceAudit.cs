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
        /// Compares the new and old versions of a service invoice and returns one Audit entry per
        /// changed field, in the order the fields are checked here. If nothing differs, the
        /// collection comes back empty. Both arguments are dereferenced without checks, so neither
        /// may be null.
        /// </summary>
        public static AuditCollection Audit(ServiceInvoice serviceinvoice, ServiceInvoice serviceinvoiceOld)
        {
            AuditCollection lackAuditDetails = new AuditCollection();
            // This first instance is never added. Every branch makes a fresh Audit, so entries in
            // the collection never share one object.
            Audit audit = new Audit();

            if (serviceinvoice.Date != serviceinvoiceOld.Date)
            {
                audit = new Audit();
                // User, table, row and action come from the new version, so each entry is credited
                // to whoever made this edit.
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "date";
                // Old and new values are stored as ToString text, in the current culture's format.
                // For example, a date change appears as two formatted date strings, not as raw
                // values.
                audit.OldValue = serviceinvoiceOld.Date.ToString();
                audit.NewValue = serviceinvoice.Date.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.CustomerId != serviceinvoiceOld.CustomerId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "customer_id";
                audit.OldValue = serviceinvoiceOld.CustomerId.ToString();
                audit.NewValue = serviceinvoice.CustomerId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.CompanyId != serviceinvoiceOld.CompanyId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "company_id";
                audit.OldValue = serviceinvoiceOld.CompanyId.ToString();
                audit.NewValue = serviceinvoice.CompanyId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.ModeOfPaymentId != serviceinvoiceOld.ModeOfPaymentId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "mode_of_payment_id";
                audit.OldValue = serviceinvoiceOld.ModeOfPaymentId.ToString();
                audit.NewValue = serviceinvoice.ModeOfPaymentId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.PreparedById != serviceinvoiceOld.PreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "prepared_by_id";
                audit.OldValue = serviceinvoiceOld.PreparedById.ToString();
                audit.NewValue = serviceinvoice.PreparedById.ToString();

                lackAuditDetails.Add(audit);
            }
            // A change to the checker both adds an audit entry and may write a notification. The
            // entry is added first, so it is recorded even if the notification call throws.
            if (serviceinvoice.CheckedById != serviceinvoiceOld.CheckedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "checked_by_id";
                audit.OldValue = serviceinvoiceOld.CheckedById.ToString();
                audit.NewValue = serviceinvoice.CheckedById.ToString();

                lackAuditDetails.Add(audit);

                // A notice is sent only when the new checker id is positive. Clearing the checker
                // back to zero or below is audited but sends no notice.
                if (serviceinvoice.CheckedById > 0)
                    NotificationLogsDB.SaveNotif(serviceinvoice.UserId, serviceinvoice.Id, string.Format("{0} {1}", serviceinvoiceOld.Number, NotificationLogsMessages.transaction_checked), Modules.SERVICE_INVOICE.ToString(), NotificationLogsMessages.transaction);
            }
            // Works the same way as the checker branch, but for approval, with its own message.
            if (serviceinvoice.ApprovedById != serviceinvoiceOld.ApprovedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "approved_by_id";
                audit.OldValue = serviceinvoiceOld.ApprovedById.ToString();
                audit.NewValue = serviceinvoice.ApprovedById.ToString();

                lackAuditDetails.Add(audit);

                // Only a positive new approver id sends a notice. Removing an approval is recorded
                // in the audit alone.
                if (serviceinvoice.ApprovedById > 0)
                    NotificationLogsDB.SaveNotif(serviceinvoice.UserId, serviceinvoice.Id, string.Format("{0} {1}", serviceinvoiceOld.Number, NotificationLogsMessages.transaction_approved), Modules.SERVICE_INVOICE.ToString(), NotificationLogsMessages.transaction);
            }
            if (serviceinvoice.Remarks != serviceinvoiceOld.Remarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "remarks";
                audit.OldValue = serviceinvoiceOld.Remarks.ToString();
                audit.NewValue = serviceinvoice.Remarks.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.Post != serviceinvoiceOld.Post)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "post";
                audit.OldValue = serviceinvoiceOld.Post.ToString();
                audit.NewValue = serviceinvoice.Post.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.DiscountType != serviceinvoiceOld.DiscountType)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "discount_type";
                audit.OldValue = serviceinvoiceOld.DiscountType.ToString();
                audit.NewValue = serviceinvoice.DiscountType.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.DiscountValue != serviceinvoiceOld.DiscountValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "discount_value";
                audit.OldValue = serviceinvoiceOld.DiscountValue.ToString();
                audit.NewValue = serviceinvoice.DiscountValue.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.IsVatInclusive != serviceinvoiceOld.IsVatInclusive)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "is_vat_inclusive";
                audit.OldValue = serviceinvoiceOld.IsVatInclusive.ToString();
                audit.NewValue = serviceinvoice.IsVatInclusive.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.IsVat != serviceinvoiceOld.IsVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "is_vat";
                audit.OldValue = serviceinvoiceOld.IsVat.ToString();
                audit.NewValue = serviceinvoice.IsVat.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.VatValue != serviceinvoiceOld.VatValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "vat_value";
                audit.OldValue = serviceinvoiceOld.VatValue.ToString();
                audit.NewValue = serviceinvoice.VatValue.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.IsExempt != serviceinvoiceOld.IsExempt)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "is_exempt";
                audit.OldValue = serviceinvoiceOld.IsExempt.ToString();
                audit.NewValue = serviceinvoice.IsExempt.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.WithQuote != serviceinvoiceOld.WithQuote)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "with_quote";
                audit.OldValue = serviceinvoiceOld.WithQuote.ToString();
                audit.NewValue = serviceinvoice.WithQuote.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.SubjectForEmail != serviceinvoiceOld.SubjectForEmail)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "subject_for_email";
                audit.OldValue = serviceinvoiceOld.SubjectForEmail.ToString();
                audit.NewValue = serviceinvoice.SubjectForEmail.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.Notes != serviceinvoiceOld.Notes)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "notes";
                audit.OldValue = serviceinvoiceOld.Notes.ToString();
                audit.NewValue = serviceinvoice.Notes.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.PaymentTerms != serviceinvoiceOld.PaymentTerms)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "payment_terms";
                audit.OldValue = serviceinvoiceOld.PaymentTerms.ToString();
                audit.NewValue = serviceinvoice.PaymentTerms.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoice.IsBrowseAp != serviceinvoiceOld.IsBrowseAp)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoice);
                audit.Field = "is_browse_ap";
                audit.OldValue = serviceinvoiceOld.IsBrowseAp.ToString();
                audit.NewValue = serviceinvoice.IsBrowseAp.ToString();

                lackAuditDetails.Add(audit);
            }

            return lackAuditDetails;
        }

        /// <summary>
        /// Fills the fields shared by every entry from this class. TableId and ActionId are fixed,
        /// so all service invoice entries carry the same table and action codes. Only Field,
        /// OldValue and NewValue differ between entries.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ServiceInvoice serviceinvoice)
        {
            audit.UserId = serviceinvoice.UserId;
            audit.UserFullName = serviceinvoice.UserFullName;
            audit.TableId = 96;
            // RowId ties each entry to the invoice being edited, taken from the new version's Id.
            audit.RowId = serviceinvoice.Id;
            audit.ActionId = 2;
        }

        #endregion
    }
    #endregion
}
