namespace Vellaza.Solrenex.Audit
{
    #region Using Directives

    using Vellaza.Solrenex.BusinessEntities;

    #endregion

    #region StatementOfAccountsAudit
    /// <summary>
    /// Represents the class for auditing statement of accounts changes.
    /// </summary>
    public class StatementOfAccountsAudit
    {
        #region Methods

        /// <summary>
        /// Compares two versions of a statement of accounts and returns one entry per changed
        /// field. An unchanged statement gives an empty collection. Neither argument may be null.
        /// </summary>
        public static AuditCollection Audit(StatementOfAccounts statementofaccounts, StatementOfAccounts statementofaccountsOld)
        {
            AuditCollection lackAuditDetails = new AuditCollection();
            // Never added to the collection. Each branch creates its own instance.
            Audit audit = new Audit();

            if (statementofaccounts.CustomerId != statementofaccountsOld.CustomerId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "customer_id";
                audit.OldValue = statementofaccountsOld.CustomerId.ToString();
                audit.NewValue = statementofaccounts.CustomerId.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.PreparedById != statementofaccountsOld.PreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "prepared_by_id";
                audit.OldValue = statementofaccountsOld.PreparedById.ToString();
                audit.NewValue = statementofaccounts.PreparedById.ToString();

                lackAuditDetails.Add(audit);
            }
            // Unlike the service invoice, a change of approver here is only audited, and no
            // notification is written.
            if (statementofaccounts.ApprovedById != statementofaccountsOld.ApprovedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "approved_by_id";
                audit.OldValue = statementofaccountsOld.ApprovedById.ToString();
                audit.NewValue = statementofaccounts.ApprovedById.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.Attention != statementofaccountsOld.Attention)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "attention";
                // Values are written as ToString text, so the old and new values show the stored
                // text of each version.
                audit.OldValue = statementofaccountsOld.Attention.ToString();
                audit.NewValue = statementofaccounts.Attention.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.Remarks != statementofaccountsOld.Remarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "remarks";
                audit.OldValue = statementofaccountsOld.Remarks.ToString();
                audit.NewValue = statementofaccounts.Remarks.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.WithQuote != statementofaccountsOld.WithQuote)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "with_quote";
                audit.OldValue = statementofaccountsOld.WithQuote.ToString();
                audit.NewValue = statementofaccounts.WithQuote.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.SubjectForEmail != statementofaccountsOld.SubjectForEmail)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "subject_for_email";
                audit.OldValue = statementofaccountsOld.SubjectForEmail.ToString();
                audit.NewValue = statementofaccounts.SubjectForEmail.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.Notes != statementofaccountsOld.Notes)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "notes";
                audit.OldValue = statementofaccountsOld.Notes.ToString();
                audit.NewValue = statementofaccounts.Notes.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.Post != statementofaccountsOld.Post)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "post";
                audit.OldValue = statementofaccountsOld.Post.ToString();
                audit.NewValue = statementofaccounts.Post.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.RequiredType != statementofaccountsOld.RequiredType)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "required_type";
                audit.OldValue = statementofaccountsOld.RequiredType.ToString();
                audit.NewValue = statementofaccounts.RequiredType.ToString();

                lackAuditDetails.Add(audit);
            }
            if (statementofaccounts.IsVat != statementofaccountsOld.IsVat)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "is_vat";
                audit.OldValue = statementofaccountsOld.IsVat.ToString();
                audit.NewValue = statementofaccounts.IsVat.ToString();

                lackAuditDetails.Add(audit);
            }
            // Only DownpaymentTypeValue is audited here. Other fields not listed in this method
            // produce no entries however they change.
            if (statementofaccounts.DownpaymentTypeValue != statementofaccountsOld.DownpaymentTypeValue)
            {
                audit = new Audit();
                LoadCommonData(ref audit, statementofaccounts);
                audit.Field = "downpayment_type_value";
                audit.OldValue = statementofaccountsOld.DownpaymentTypeValue.ToString();
                audit.NewValue = statementofaccounts.DownpaymentTypeValue.ToString();

                lackAuditDetails.Add(audit);
            }

            return lackAuditDetails;
        }

        /// <summary>
        /// Shared data for statement entries: a fixed TableId for this entity, a fixed ActionId,
        /// and a RowId equal to the statement's own Id.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, StatementOfAccounts statementofaccounts)
        {
            // Attribution comes from the new version, so the entry shows who saved the change.
            audit.UserId = statementofaccounts.UserId;
            audit.UserFullName = statementofaccounts.UserFullName;
            audit.TableId = 87;
            audit.RowId = statementofaccounts.Id;
            audit.ActionId = 2;
        }

        #endregion
    }
    #endregion
}
