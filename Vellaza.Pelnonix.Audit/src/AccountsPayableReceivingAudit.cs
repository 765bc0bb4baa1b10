/*
 * Records which fields of an AccountsPayableReceiving link changed between its old and new
 * versions. Audit compares the payable id, the receiving id, the receiving detail id and the
 * module name in that order. It creates one update Audit per difference and stamps each through
 * LoadCommonData before adding it. With no differences the returned collection is empty.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class AccountsPayableReceivingAudit
    {
        /// <summary>
        /// Both records must be non-null because their fields are read directly, and the entries
        /// describe the new record's row and user.
        /// </summary>
        public static AuditCollection Audit(AccountsPayableReceiving accountspayablereceiving, AccountsPayableReceiving accountspayablereceivingOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (accountspayablereceiving.mAccountsPayableId != accountspayablereceivingOld.mAccountsPayableId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereceiving);

                audit.mField = "accounts_payable_id";
                audit.mOldValue = accountspayablereceivingOld.mAccountsPayableId.ToString();
                audit.mNewValue = accountspayablereceiving.mAccountsPayableId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayablereceiving.mReceivingId != accountspayablereceivingOld.mReceivingId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereceiving);

                audit.mField = "receiving_id";
                audit.mOldValue = accountspayablereceivingOld.mReceivingId.ToString();
                audit.mNewValue = accountspayablereceiving.mReceivingId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayablereceiving.mReceivingDetailId != accountspayablereceivingOld.mReceivingDetailId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereceiving);

                audit.mField = "receiving_detail_id";
                audit.mOldValue = accountspayablereceivingOld.mReceivingDetailId.ToString();
                audit.mNewValue = accountspayablereceiving.mReceivingDetailId.ToString();

                auditcollection.Add(audit);
            }

            // The module name is compared as a reference-typed value, so a null old or new name
            // is recorded as null rather than converted with ToString.
            if (accountspayablereceiving.mModuleName != accountspayablereceivingOld.mModuleName)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereceiving);

                audit.mField = "module_name";
                // The null guard lets a module name go from null to a value, or back, without an
                // exception; for example, null to a name stores null as the old value and the name
                // as the new one.
                audit.mOldValue = accountspayablereceivingOld.mModuleName == null ? null : accountspayablereceivingOld.mModuleName.ToString();
                audit.mNewValue = accountspayablereceiving.mModuleName == null ? null : accountspayablereceiving.mModuleName.ToString();

                auditcollection.Add(audit);
            }
            return auditcollection;
        }

        /// <summary>
        /// Called once per changed field, so each entry gets its own table, row, user and Update
        /// action; the ref parameter makes the writes reach the caller's variable even if Audit is
        /// a struct.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, AccountsPayableReceiving accountspayablereceiving)
        {
            audit.mUserFullName = accountspayablereceiving.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsPayableReceiving;
            audit.mRowId = accountspayablereceiving.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
