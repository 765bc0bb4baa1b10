/*
 * Compares a new CashReceiptVoucherCancelled, passed first, with its old copy, passed second, and
 * makes one audit entry for each of four fields whose values differ. Audit checks the fields in a
 * fixed order, and the entries come out in that order. It calls LoadCommonData for each entry,
 * which fills in the user name, table id, row id and Update action from the new object. When
 * nothing differs, the collection comes back empty. A null argument throws on the first field
 * read.
 */
namespace Vellaza.Pelnonix.Audit
{
    public class CashReceiptVoucherCancelledAudit
    {
        public static BusinessEntities.AuditCollection Audit(BusinessEntities.CashReceiptVoucherCancelled cashreceiptvouchercancelled, BusinessEntities.CashReceiptVoucherCancelled cashreceiptvouchercancelledOld)
        {
            var auditCollections = new BusinessEntities.AuditCollection();
            var audit = new BusinessEntities.Audit();

            if (cashreceiptvouchercancelled.mDateCreated != cashreceiptvouchercancelledOld.mDateCreated)
            {
                // Each changed field gets a new Audit object, so the entries stay separate. If
                // Audit is a reference type, reusing one instance would make every entry show the
                // last field written.
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchercancelled);
                audit.mField = "date_created";
                // Both values are stored as text through ToString. For example, a reference id
                // that goes from 5 to 7 gives field "reference_id", old "5", new "7".
                audit.mOldValue = cashreceiptvouchercancelledOld.mDateCreated.ToString();
                audit.mNewValue = cashreceiptvouchercancelled.mDateCreated.ToString();
                auditCollections.Add(audit);
            }

            if (cashreceiptvouchercancelled.mEncodedBy != cashreceiptvouchercancelledOld.mEncodedBy)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchercancelled);
                audit.mField = "encoded_by";
                audit.mOldValue = cashreceiptvouchercancelledOld.mEncodedBy.ToString();
                audit.mNewValue = cashreceiptvouchercancelled.mEncodedBy.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvouchercancelled.mReferenceId != cashreceiptvouchercancelledOld.mReferenceId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchercancelled);
                audit.mField = "reference_id";
                audit.mOldValue = cashreceiptvouchercancelledOld.mReferenceId.ToString();
                audit.mNewValue = cashreceiptvouchercancelled.mReferenceId.ToString();
                auditCollections.Add(audit);
            }
            if (cashreceiptvouchercancelled.mReverseId != cashreceiptvouchercancelledOld.mReverseId)
            {
                audit = new BusinessEntities.Audit();
                LoadCommonData(ref audit, cashreceiptvouchercancelled);
                audit.mField = "reverse_id";
                audit.mOldValue = cashreceiptvouchercancelledOld.mReverseId.ToString();
                audit.mNewValue = cashreceiptvouchercancelled.mReverseId.ToString();
                auditCollections.Add(audit);
            }

            return auditCollections;
        }

        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.CashReceiptVoucherCancelled cashreceiptvouchercancelled)
        {
            // The row id and user name come only from the new object. The old object's mId is
            // never read, so nothing here checks that both arguments describe the same row.
            audit.mUserFullName = cashreceiptvouchercancelled.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_CashReceiptVoucherCancelled;
            audit.mRowId = cashreceiptvouchercancelled.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
