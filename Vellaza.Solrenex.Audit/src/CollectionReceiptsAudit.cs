/*
 * Produces edit-audit entries for a collection receipt by diffing its new state against its old
 * state field by field. Audit runs thirteen independent checks, from number to payment_for, each
 * comparing one member with !=. On a difference it builds a new Audit, which LoadCommonData tags
 * with the user, the CollectionReceipts table, the row id and the Edit action. The field name and
 * the old and new text are then set. Entries are appended in check order, so the result lists
 * changed fields in that order and is empty when the two copies match.
 */
using System.Transactions;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities.Data;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CollectionReceiptsAudit
    {
        /// <summary>
        /// The first argument is the edited copy and the second the stored one; both must be
        /// non-null or the first member access throws. Every check runs regardless of the ones
        /// before it, so one call can report anywhere from zero to thirteen fields. Example:
        /// changing only mCheckNo and mBankId yields two entries, bank_id first because its check
        /// comes earlier.
        /// </summary>
        public static AuditCollection Audit(CollectionReceipts collectionreceipts,
            CollectionReceipts collectionreceiptsOld)
        {

            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (collectionreceipts.mNumber != collectionreceiptsOld.mNumber)
            {
                // Each changed field gets its own object, so entries already added keep their own
                // field name and values.
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "number";
                audit.mOldValue = collectionreceiptsOld.mNumber.ToString();
                audit.mNewValue = collectionreceipts.mNumber.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mDate != collectionreceiptsOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "date";
                // mDate and the other members are turned into text by their own ToString(). The
                // stored text therefore follows whatever formatting that member's type uses at the
                // time of the call.
                audit.mOldValue = collectionreceiptsOld.mDate.ToString();
                audit.mNewValue = collectionreceipts.mDate.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mAccountsReceivableId != collectionreceiptsOld.mAccountsReceivableId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "accounts_receivable_id";
                audit.mOldValue = collectionreceiptsOld.mAccountsReceivableId.ToString();
                audit.mNewValue = collectionreceipts.mAccountsReceivableId.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mPaymentTypeId != collectionreceiptsOld.mPaymentTypeId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "payment_type_id";
                audit.mOldValue = collectionreceiptsOld.mPaymentTypeId.ToString();
                audit.mNewValue = collectionreceipts.mPaymentTypeId.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mBankId != collectionreceiptsOld.mBankId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "bank_id";
                audit.mOldValue = collectionreceiptsOld.mBankId.ToString();
                audit.mNewValue = collectionreceipts.mBankId.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mCheckDate != collectionreceiptsOld.mCheckDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "check_date";
                audit.mOldValue = collectionreceiptsOld.mCheckDate.ToString();
                audit.mNewValue = collectionreceipts.mCheckDate.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mCheckNo != collectionreceiptsOld.mCheckNo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "check_no";
                audit.mOldValue = collectionreceiptsOld.mCheckNo.ToString();
                audit.mNewValue = collectionreceipts.mCheckNo.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mPreparedById != collectionreceiptsOld.mPreparedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "prepared_by_id";
                audit.mOldValue = collectionreceiptsOld.mPreparedById.ToString();
                audit.mNewValue = collectionreceipts.mPreparedById.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mCheckedById != collectionreceiptsOld.mCheckedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "checked_by_id";
                audit.mOldValue = collectionreceiptsOld.mCheckedById.ToString();
                audit.mNewValue = collectionreceipts.mCheckedById.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mApprovedById != collectionreceiptsOld.mApprovedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "approved_by_id";
                audit.mOldValue = collectionreceiptsOld.mApprovedById.ToString();
                audit.mNewValue = collectionreceipts.mApprovedById.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mRemarks != collectionreceiptsOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "remarks";
                audit.mOldValue = collectionreceiptsOld.mRemarks.ToString();
                audit.mNewValue = collectionreceipts.mRemarks.ToString();
                
                auditCollection.Add(audit);
            }

            // A change to mPost is logged as an ordinary field entry, not as a different action,
            // because LoadCommonData fixes the action to Edit.
            if (collectionreceipts.mPost != collectionreceiptsOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "post";
                audit.mOldValue = collectionreceiptsOld.mPost.ToString();
                audit.mNewValue = collectionreceipts.mPost.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceipts.mPaymentFor != collectionreceiptsOld.mPaymentFor)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceipts);
                audit.mField = "payment_for";
                audit.mOldValue = collectionreceiptsOld.mPaymentFor.ToString();
                audit.mNewValue = collectionreceipts.mPaymentFor.ToString();
                
                auditCollection.Add(audit);
            }

            // The collection is returned even when empty, so callers get a collection rather than
            // null when nothing changed.
            return auditCollection;
        }

        /// <summary>
        /// Fills the shared columns of an entry from the receipt passed in. Audit always passes the
        /// new copy, so mUserId, mUserFullName and mId are taken from it rather than from the old
        /// one. Because audit is passed by ref, the assignments land on the caller's variable.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, CollectionReceipts collectionreceipts)
        {
            audit.mUserId = collectionreceipts.mUserId;
            audit.mUserFullName = collectionreceipts.mUserFullName;
            // The table tag is fixed to CollectionReceipts and the action to Edit, so every entry
            // this class builds carries the same table and action. Both casts are of constant enum
            // members, so a value too large for short or byte would be rejected at compile time.
            audit.mTableId = (short)Enums.DatabaseTable.CollectionReceipts;
            audit.mRowId = collectionreceipts.mId;
            audit.mActionId = (byte)Enums.AuditAction.Edit;
        }


    }
}
