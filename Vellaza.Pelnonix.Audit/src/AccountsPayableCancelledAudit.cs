/*
 * Compares a new and an old AccountsPayableCancelled record field by field and turns each
 * difference into an Audit entry of the update kind. Audit checks four fields in a fixed order.
 * For each one that differs, it builds a fresh entry, lets LoadCommonData stamp it and then fills
 * in the column name and the before and after text. The result holds zero to four entries and is
 * empty when nothing changed.
 */
namespace Vellaza.Pelnonix.Audit
{
    using Vellaza.Pelnonix.BusinessEntities;

    public class AccountsPayableCancelledAudit
    {
        /// <summary>
        /// Both arguments are read without a null check, and the row identity and user name come
        /// from the new record, not the old one.
        /// </summary>
        public static AuditCollection Audit(AccountsPayableCancelled accountspayablecancelled, AccountsPayableCancelled accountspayablecancelledOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            // Each branch makes its own Audit so entries already added are not overwritten; a
            // changed encoded_by alone yields one entry holding both values as ToString text.
            if (accountspayablecancelled.mDateCreated != accountspayablecancelledOld.mDateCreated)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablecancelled);

                audit.mField = "date_created";
                audit.mOldValue = accountspayablecancelledOld.mDateCreated.ToString();
                audit.mNewValue = accountspayablecancelled.mDateCreated.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayablecancelled.mEncodedBy != accountspayablecancelledOld.mEncodedBy)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablecancelled);

                audit.mField = "encoded_by";
                audit.mOldValue = accountspayablecancelledOld.mEncodedBy.ToString();
                audit.mNewValue = accountspayablecancelled.mEncodedBy.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayablecancelled.mReferenceId != accountspayablecancelledOld.mReferenceId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablecancelled);

                audit.mField = "reference_id";
                audit.mOldValue = accountspayablecancelledOld.mReferenceId.ToString();
                audit.mNewValue = accountspayablecancelled.mReferenceId.ToString();

                auditcollection.Add(audit);
            }

            if (accountspayablecancelled.mReverseId != accountspayablecancelledOld.mReverseId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, accountspayablecancelled);

                audit.mField = "reverse_id";
                audit.mOldValue = accountspayablecancelledOld.mReverseId.ToString();
                audit.mNewValue = accountspayablecancelled.mReverseId.ToString();

                auditcollection.Add(audit);
            }

            return auditcollection;
        }

        /// <summary>
        /// The action is fixed to Update for every entry this class produces.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, AccountsPayableCancelled accountspayablecancelled)
        {
            audit.mUserFullName = accountspayablecancelled.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_AccountsPayableCancelled;
            audit.mRowId = accountspayablecancelled.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
