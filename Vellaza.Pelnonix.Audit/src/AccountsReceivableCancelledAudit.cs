/*
 * Builds change records for an accounts-receivable cancellation entry by comparing a new copy with
 * an old copy on four members: date_created, encoded_by, reference_id and reverse_id, in that
 * order. Each differing member yields one Audit record. LoadCommonData sets its shared members:
 * the qaQt_AccountsReceivableCancelled table, the new copy's row id and user name, and a
 * NotApplicable action. Members that compare equal yield nothing.
 */
namespace Vellaza.Pelnonix.Audit
{
    public class AccountsReceivableCancelledAudit
    {
        /// <summary>
        /// Both copies must be non-null. If all four members are equal, the returned collection is
        /// empty; if all four differ, it holds four records.
        /// </summary>
        public static Vellaza.Pelnonix.BusinessEntities.AuditCollection Audit(Vellaza.Pelnonix.BusinessEntities.AccountsReceivableCancelled accountsreceivablecancelled, Vellaza.Pelnonix.BusinessEntities.AccountsReceivableCancelled accountsreceivablecancelledOld)
        {
            Vellaza.Pelnonix.BusinessEntities.AuditCollection audits = new Vellaza.Pelnonix.BusinessEntities.AuditCollection();
            Vellaza.Pelnonix.BusinessEntities.Audit tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();

            if (accountsreceivablecancelled.mDateCreated != accountsreceivablecancelledOld.mDateCreated)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivablecancelled);

                tempData.mField = "date_created";
                tempData.mOldValue = accountsreceivablecancelledOld.mDateCreated.ToString();
                tempData.mNewValue = accountsreceivablecancelled.mDateCreated.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivablecancelled.mEncodedBy != accountsreceivablecancelledOld.mEncodedBy)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivablecancelled);

                tempData.mField = "encoded_by";
                tempData.mOldValue = accountsreceivablecancelledOld.mEncodedBy.ToString();
                tempData.mNewValue = accountsreceivablecancelled.mEncodedBy.ToString();
                audits.Add(tempData);
            }

            // reference_id and reverse_id are separate checks, so changing both in one edit gives
            // two records, reference_id first.
            if (accountsreceivablecancelled.mReferenceId != accountsreceivablecancelledOld.mReferenceId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivablecancelled);

                tempData.mField = "reference_id";
                tempData.mOldValue = accountsreceivablecancelledOld.mReferenceId.ToString();
                tempData.mNewValue = accountsreceivablecancelled.mReferenceId.ToString();
                audits.Add(tempData);
            }

            if (accountsreceivablecancelled.mReverseId != accountsreceivablecancelledOld.mReverseId)
            {
                tempData = new Vellaza.Pelnonix.BusinessEntities.Audit();
                LoadCommonData(ref tempData, accountsreceivablecancelled);

                tempData.mField = "reverse_id";
                tempData.mOldValue = accountsreceivablecancelledOld.mReverseId.ToString();
                tempData.mNewValue = accountsreceivablecancelled.mReverseId.ToString();
                audits.Add(tempData);
            }

            return audits;
        }

        /// <summary>
        /// Matches the helper in AccountsReceivableAudit except for the table id.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Pelnonix.BusinessEntities.Audit audit, Vellaza.Pelnonix.BusinessEntities.AccountsReceivableCancelled accountsreceivablecancelled)
        {
            audit.mUserFullName = accountsreceivablecancelled.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsReceivableCancelled;
            audit.mRowId = accountsreceivablecancelled.mId;
            audit.mAction = (int)Vellaza.Pelnonix.BusinessEntities.Enums.AuditAction.NotApplicable;
        }
    }
}
