/*
 * Turns an edit of a collection receipts detail line into audit entries, one per changed field.
 * Audit compares five members of the new and old copies with !=. For each difference it creates an
 * Audit, fills the shared user, table, row and Edit action through LoadCommonData, and records the
 * field name with old and new values as text. The result keeps the order of the checks and is
 * empty when the copies are equal.
 */
using System.Transactions;

using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Pelnonix.Utilities.Data;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class CollectionReceiptsDetailAudit
    {
        /// <summary>
        /// Example: if mAmountPaid goes from 100 to 150 and mBalance from 50 to 0, the result has
        /// amount_paid then balance. Each check stands alone, so nothing here derives mBalance from
        /// mAmountPaid.
        /// </summary>
        public static AuditCollection Audit(CollectionReceiptsDetail collectionreceiptsdetail,
            CollectionReceiptsDetail collectionreceiptsdetailOld)
        {

            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (collectionreceiptsdetail.mCollectionReceiptsId != collectionreceiptsdetailOld.mCollectionReceiptsId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceiptsdetail);
                audit.mField = "collection_receipts_id";
                audit.mOldValue = collectionreceiptsdetailOld.mCollectionReceiptsId.ToString();
                audit.mNewValue = collectionreceiptsdetail.mCollectionReceiptsId.ToString();
                
                auditCollection.Add(audit);
            }

            // The accounts receivable id is compared on the detail line itself, separately from
            // the one the receipt header carries.
            if (collectionreceiptsdetail.mAccountsReceivableId != collectionreceiptsdetailOld.mAccountsReceivableId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceiptsdetail);
                audit.mField = "accounts_receivable_id";
                audit.mOldValue = collectionreceiptsdetailOld.mAccountsReceivableId.ToString();
                audit.mNewValue = collectionreceiptsdetail.mAccountsReceivableId.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceiptsdetail.mAmountPaid != collectionreceiptsdetailOld.mAmountPaid)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceiptsdetail);
                audit.mField = "amount_paid";
                audit.mOldValue = collectionreceiptsdetailOld.mAmountPaid.ToString();
                audit.mNewValue = collectionreceiptsdetail.mAmountPaid.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceiptsdetail.mBalance != collectionreceiptsdetailOld.mBalance)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceiptsdetail);
                audit.mField = "balance";
                audit.mOldValue = collectionreceiptsdetailOld.mBalance.ToString();
                audit.mNewValue = collectionreceiptsdetail.mBalance.ToString();
                
                auditCollection.Add(audit);
            }

            if (collectionreceiptsdetail.mAmount != collectionreceiptsdetailOld.mAmount)
            {
                audit = new Audit();
                LoadCommonData(ref audit, collectionreceiptsdetail);
                audit.mField = "amount";
                audit.mOldValue = collectionreceiptsdetailOld.mAmount.ToString();
                audit.mNewValue = collectionreceiptsdetail.mAmount.ToString();
                
                auditCollection.Add(audit);
            }

            return auditCollection;
        }

        /// <summary>
        /// Copies the user and row id from the new copy that Audit passes in, and fixes the table
        /// to CollectionReceiptsDetail. Passing audit by ref makes the writes visible in the
        /// caller's variable.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, CollectionReceiptsDetail collectionreceiptsdetail)
        {
            audit.mUserId = collectionreceiptsdetail.mUserId;
            audit.mUserFullName = collectionreceiptsdetail.mUserFullName;
            audit.mTableId = (short)Enums.DatabaseTable.CollectionReceiptsDetail;
            audit.mRowId = collectionreceiptsdetail.mId;
            // The action is always Edit; this constant enum cast to byte must fit, or the build
            // fails.
            audit.mActionId = (byte)Enums.AuditAction.Edit;
        }


    }
}
