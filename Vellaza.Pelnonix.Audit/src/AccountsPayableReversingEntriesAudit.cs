/*
 * Builds update audit entries for an AccountsPayableReversingEntries row by diffing its new state
 * against its old one. Four link fields are compared in turn: the payable, its source payable, the
 * receiving and the receiving detail. Each field that differs yields a new Audit, filled by
 * LoadCommonData plus the column name and the ToString text of both values. The collection comes
 * back with zero to four entries in that order.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class AccountsPayableReversingEntriesAudit
    {
        public static AuditCollection Audit(AccountsPayableReversingEntries accountspayablereversingentries, AccountsPayableReversingEntries accountspayablereversingentriesOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (accountspayablereversingentries.mAccountsPayableId != accountspayablereversingentriesOld.mAccountsPayableId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereversingentries);

                audit.mField = "accounts_payable_id";
                audit.mOldValue = accountspayablereversingentriesOld.mAccountsPayableId.ToString();
                audit.mNewValue = accountspayablereversingentries.mAccountsPayableId.ToString();

                auditcollection.Add(audit);
            }

            // The source payable is checked apart from the payable itself, so changing only the
            // source id from 7 to 9 gives one entry, accounts_payable_source_id, with old text 7
            // and new text 9.
            if (accountspayablereversingentries.mAccountsPayableSourceId != accountspayablereversingentriesOld.mAccountsPayableSourceId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereversingentries);

                audit.mField = "accounts_payable_source_id";
                audit.mOldValue = accountspayablereversingentriesOld.mAccountsPayableSourceId.ToString();
                audit.mNewValue = accountspayablereversingentries.mAccountsPayableSourceId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayablereversingentries.mReceivingId != accountspayablereversingentriesOld.mReceivingId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereversingentries);

                audit.mField = "receiving_id";
                audit.mOldValue = accountspayablereversingentriesOld.mReceivingId.ToString();
                audit.mNewValue = accountspayablereversingentries.mReceivingId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayablereversingentries.mReceivingDetailId != accountspayablereversingentriesOld.mReceivingDetailId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablereversingentries);

                audit.mField = "receiving_detail_id";
                audit.mOldValue = accountspayablereversingentriesOld.mReceivingDetailId.ToString();
                audit.mNewValue = accountspayablereversingentries.mReceivingDetailId.ToString();

                auditcollection.Add(audit);
            }

            // An empty collection here means the two versions agree on the four compared fields,
            // not that the records are identical in every field.
            return auditcollection;
        }

        /// <summary>
        /// Stamps the entry with the reversing entries table constant and the row's mId, and sets
        /// the action to Update for every entry this class makes.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, AccountsPayableReversingEntries accountspayablereversingentries)
        {
            audit.mUserFullName = accountspayablereversingentries.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsPayableReversingEntries;
            audit.mRowId = accountspayablereversingentries.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
