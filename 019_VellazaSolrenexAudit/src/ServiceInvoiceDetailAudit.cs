namespace Vellaza.Solrenex.Audit
{
    #region Using Directives

    using Vellaza.Solrenex.BusinessEntities;

    #endregion

    #region ServiceInvoiceDetailAudit
    /// <summary>
    /// Represents the class for auditing service invoice detail changes.
    /// </summary>
    public class ServiceInvoiceDetailAudit
    {
        #region Methods

        /// <summary>
        /// Compares two versions of a service invoice line and returns one entry per changed field.
        /// Unchanged lines give an empty collection, and no notifications are written here. Neither
        /// argument may be null.
        /// </summary>
        public static AuditCollection Audit(ServiceInvoiceDetail serviceinvoicedetail, ServiceInvoiceDetail serviceinvoicedetailOld)
        {
            AuditCollection lackAuditDetails = new AuditCollection();
            // Never added to the collection. Each changed field gets its own new Audit instance.
            Audit audit = new Audit();

            // A change of parent invoice is recorded under this line's own row, not under the
            // invoice's row.
            if (serviceinvoicedetail.ServiceInvoiceId != serviceinvoicedetailOld.ServiceInvoiceId)
            {
                audit = new Audit();
                // Attribution comes from the new version, so the entry shows the user who made
                // this edit.
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "service_invoice_id";
                audit.OldValue = serviceinvoicedetailOld.ServiceInvoiceId.ToString();
                audit.NewValue = serviceinvoicedetail.ServiceInvoiceId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.WorkAccomplishmentId != serviceinvoicedetailOld.WorkAccomplishmentId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "work_accomplishment_id";
                audit.OldValue = serviceinvoicedetailOld.WorkAccomplishmentId.ToString();
                audit.NewValue = serviceinvoicedetail.WorkAccomplishmentId.ToString();

                lackAuditDetails.Add(audit);
            }
            // Each amount field is compared and logged on its own. For example, if an edit changes
            // GrossAmount and, as a result, NetAmount, two separate entries are produced.
            if (serviceinvoicedetail.GrossAmount != serviceinvoicedetailOld.GrossAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "gross_amount";
                // Amounts are stored as ToString text in the current culture's format.
                audit.OldValue = serviceinvoicedetailOld.GrossAmount.ToString();
                audit.NewValue = serviceinvoicedetail.GrossAmount.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.NetOfRecoupment != serviceinvoicedetailOld.NetOfRecoupment)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "net_of_recoupment";
                audit.OldValue = serviceinvoicedetailOld.NetOfRecoupment.ToString();
                audit.NewValue = serviceinvoicedetail.NetOfRecoupment.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.NetOfVat != serviceinvoicedetailOld.NetOfVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "net_of_vat";
                audit.OldValue = serviceinvoicedetailOld.NetOfVat.ToString();
                audit.NewValue = serviceinvoicedetail.NetOfVat.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.Discount != serviceinvoicedetailOld.Discount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "discount";
                audit.OldValue = serviceinvoicedetailOld.Discount.ToString();
                audit.NewValue = serviceinvoicedetail.Discount.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.NetOfDiscount != serviceinvoicedetailOld.NetOfDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "net_of_discount";
                audit.OldValue = serviceinvoicedetailOld.NetOfDiscount.ToString();
                audit.NewValue = serviceinvoicedetail.NetOfDiscount.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.Vat != serviceinvoicedetailOld.Vat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "vat";
                audit.OldValue = serviceinvoicedetailOld.Vat.ToString();
                audit.NewValue = serviceinvoicedetail.Vat.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.Retention != serviceinvoicedetailOld.Retention)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "retention";
                audit.OldValue = serviceinvoicedetailOld.Retention.ToString();
                audit.NewValue = serviceinvoicedetail.Retention.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.Recoupment != serviceinvoicedetailOld.Recoupment)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "recoupment";
                audit.OldValue = serviceinvoicedetailOld.Recoupment.ToString();
                audit.NewValue = serviceinvoicedetail.Recoupment.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.AtcCodeId != serviceinvoicedetailOld.AtcCodeId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "atc_code_id";
                audit.OldValue = serviceinvoicedetailOld.AtcCodeId.ToString();
                audit.NewValue = serviceinvoicedetail.AtcCodeId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.Ewt != serviceinvoicedetailOld.Ewt)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "ewt";
                audit.OldValue = serviceinvoicedetailOld.Ewt.ToString();
                audit.NewValue = serviceinvoicedetail.Ewt.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.NetAmount != serviceinvoicedetailOld.NetAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.Field = "net_amount";
                audit.OldValue = serviceinvoicedetailOld.NetAmount.ToString();
                audit.NewValue = serviceinvoicedetail.NetAmount.ToString();

                lackAuditDetails.Add(audit);
            }

            return lackAuditDetails;
        }

        /// <summary>
        /// Sets the common data for line entries. The fixed TableId here differs from the one the
        /// invoice header uses, which keeps line history apart from header history.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ServiceInvoiceDetail serviceinvoicedetail)
        {
            audit.UserId = serviceinvoicedetail.UserId;
            audit.UserFullName = serviceinvoicedetail.UserFullName;
            audit.TableId = 97;
            // RowId is the line's own Id, not the parent invoice's Id.
            audit.RowId = serviceinvoicedetail.Id;
            audit.ActionId = 2;
        }

        #endregion
    }
    #endregion
}
