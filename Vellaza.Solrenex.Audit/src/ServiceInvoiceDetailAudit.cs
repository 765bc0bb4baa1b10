/*
 * Builds the audit trail for an edit to one service invoice detail line by comparing its saved and
 * edited versions. Audit checks thirteen fields in a fixed order. For each field that differs, it
 * adds a fresh entry that LoadCommonData stamps with the user, the detail table, the line's row id
 * and the update action, before the column name and the old and new text are set. An unchanged
 * line yields an empty collection, and no notifications are written.
 */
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
        /// serviceinvoicedetail is the edited line and serviceinvoicedetailOld is the stored one;
        /// both must be non-null. Entries belong to the detail row itself; the parent invoice
        /// appears only as a value, and only if service_invoice_id changed.
        /// </summary>
        public static AuditCollection Audit(ServiceInvoiceDetail serviceinvoicedetail, ServiceInvoiceDetail serviceinvoicedetailOld)
        {
            AuditCollection lackAuditDetails = new AuditCollection();
            Audit audit = new Audit();

            // Moving the line to another invoice is logged as an ordinary field change on the same
            // row, with the two invoice ids as old and new values.
            if (serviceinvoicedetail.mServiceInvoiceId != serviceinvoicedetailOld.mServiceInvoiceId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "service_invoice_id";
                audit.mOldValue = serviceinvoicedetailOld.mServiceInvoiceId.ToString();
                audit.mNewValue = serviceinvoicedetail.mServiceInvoiceId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mWorkAccomplishmentId != serviceinvoicedetailOld.mWorkAccomplishmentId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "work_accomplishment_id";
                audit.mOldValue = serviceinvoicedetailOld.mWorkAccomplishmentId.ToString();
                audit.mNewValue = serviceinvoicedetail.mWorkAccomplishmentId.ToString();

                lackAuditDetails.Add(audit);
            }
            // Each amount is compared on its own, including the net figures. One edit that changes
            // gross, VAT and net amount therefore gives three entries, one per column.
            if (serviceinvoicedetail.mGrossAmount != serviceinvoicedetailOld.mGrossAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "gross_amount";
                audit.mOldValue = serviceinvoicedetailOld.mGrossAmount.ToString();
                audit.mNewValue = serviceinvoicedetail.mGrossAmount.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mNetOfRecoupment != serviceinvoicedetailOld.mNetOfRecoupment)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "net_of_recoupment";
                audit.mOldValue = serviceinvoicedetailOld.mNetOfRecoupment.ToString();
                audit.mNewValue = serviceinvoicedetail.mNetOfRecoupment.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mNetOfVat != serviceinvoicedetailOld.mNetOfVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "net_of_vat";
                audit.mOldValue = serviceinvoicedetailOld.mNetOfVat.ToString();
                audit.mNewValue = serviceinvoicedetail.mNetOfVat.ToString();

                lackAuditDetails.Add(audit);
            }
            // discount and net_of_discount are separate checks, so a change to either one alone
            // yields just its own entry.
            if (serviceinvoicedetail.mDiscount != serviceinvoicedetailOld.mDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "discount";
                audit.mOldValue = serviceinvoicedetailOld.mDiscount.ToString();
                audit.mNewValue = serviceinvoicedetail.mDiscount.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mNetOfDiscount != serviceinvoicedetailOld.mNetOfDiscount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "net_of_discount";
                audit.mOldValue = serviceinvoicedetailOld.mNetOfDiscount.ToString();
                audit.mNewValue = serviceinvoicedetail.mNetOfDiscount.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mVat != serviceinvoicedetailOld.mVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "vat";
                audit.mOldValue = serviceinvoicedetailOld.mVat.ToString();
                audit.mNewValue = serviceinvoicedetail.mVat.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mRetention != serviceinvoicedetailOld.mRetention)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "retention";
                audit.mOldValue = serviceinvoicedetailOld.mRetention.ToString();
                audit.mNewValue = serviceinvoicedetail.mRetention.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mRecoupment != serviceinvoicedetailOld.mRecoupment)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "recoupment";
                audit.mOldValue = serviceinvoicedetailOld.mRecoupment.ToString();
                audit.mNewValue = serviceinvoicedetail.mRecoupment.ToString();

                lackAuditDetails.Add(audit);
            }
            // The ATC code is compared by its id, so the trail shows the old and new ids rather
            // than the codes themselves.
            if (serviceinvoicedetail.mAtcCodeId != serviceinvoicedetailOld.mAtcCodeId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "atc_code_id";
                audit.mOldValue = serviceinvoicedetailOld.mAtcCodeId.ToString();
                audit.mNewValue = serviceinvoicedetail.mAtcCodeId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mEwt != serviceinvoicedetailOld.mEwt)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "ewt";
                audit.mOldValue = serviceinvoicedetailOld.mEwt.ToString();
                audit.mNewValue = serviceinvoicedetail.mEwt.ToString();

                lackAuditDetails.Add(audit);
            }
            if (serviceinvoicedetail.mNetAmount != serviceinvoicedetailOld.mNetAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, serviceinvoicedetail);
                audit.mField = "net_amount";
                audit.mOldValue = serviceinvoicedetailOld.mNetAmount.ToString();
                audit.mNewValue = serviceinvoicedetail.mNetAmount.ToString();

                lackAuditDetails.Add(audit);
            }

            // Nothing is stored here; the caller decides whether to save the returned entries.
            return lackAuditDetails;
        }

        /// <summary>
        /// Stamps each entry with the editing user and name from the edited line, the
        /// syBa_ServiceInvoiceDetail member of Tables cast to int as the table id, the line's own
        /// mId as the row, and Update as the action. The entry is passed by ref so the writes land
        /// in the caller's variable whether Audit is a class or a struct.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, ServiceInvoiceDetail serviceinvoicedetail)
        {
            audit.mUserId = serviceinvoicedetail.mUserId;
            audit.mUserFullName = serviceinvoicedetail.mUserFullName;
            audit.mTableId = (int)Tables.syBa_ServiceInvoiceDetail;
            audit.mRowId = serviceinvoicedetail.mId;
            audit.mActionId = (int)AuditAction.Update;
        }

        #endregion
    }
    #endregion
}
