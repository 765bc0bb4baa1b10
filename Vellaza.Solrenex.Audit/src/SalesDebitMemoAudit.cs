/*
 * Produces audit entries for an edited sales debit memo header by diffing a new and an old copy of
 * the entity. Audit walks six fields in a fixed order: date, customer, option button, preparer,
 * remarks and post flag. Each mismatch gets a new Audit object, common data from LoadCommonData, a
 * field label and old and new values, and is appended in that order. Unchanged fields produce
 * nothing, so an unmodified memo yields an empty collection.
 */
using Vellaza.Solrenex.BusinessEntities;
using System;

namespace Vellaza.Solrenex.Audit
{
    public class SalesDebitMemoAudit
    {
        /// <summary>
        /// Neither argument may be null, since both are read at the first comparison. Example: if
        /// only the customer changed from 12 to 15, the result holds one entry with field
        /// customer_id, old value "12" and new value "15".
        /// </summary>
        public static AuditCollection Audit(SalesDebitMemo salesdebitmemo, SalesDebitMemo salesdebitmemoOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Vellaza.Solrenex.BusinessEntities.Audit audit = new BusinessEntities.Audit();

            // Values are compared on the members themselves and only turned into text afterwards,
            // so the stored strings follow each type's ToString formatting.
            if (salesdebitmemo.mDate != salesdebitmemoOld.mDate)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemo);
                audit.mField = "date";
                audit.mOldValue = salesdebitmemoOld.mDate.ToString();
                audit.mNewValue = salesdebitmemo.mDate.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemo.mCustomerId != salesdebitmemoOld.mCustomerId)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemo);
                audit.mField = "customer_id";
                audit.mOldValue = salesdebitmemoOld.mCustomerId.ToString();
                audit.mNewValue = salesdebitmemo.mCustomerId.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemo.mOptionButton != salesdebitmemoOld.mOptionButton)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemo);
                audit.mField = "option_button";
                audit.mOldValue = salesdebitmemoOld.mOptionButton.ToString();
                audit.mNewValue = salesdebitmemo.mOptionButton.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemo.mPreparedById != salesdebitmemoOld.mPreparedById)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemo);
                audit.mField = "prepared_by_id";
                audit.mOldValue = salesdebitmemoOld.mPreparedById.ToString();
                audit.mNewValue = salesdebitmemo.mPreparedById.ToString();
                auditcollection.Add(audit);
            }
            if (salesdebitmemo.mRemarks != salesdebitmemoOld.mRemarks)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemo);
                audit.mField = "remarks";
                // Remarks go in unchanged rather than through ToString, so a null remark on either
                // copy is recorded as null without an exception.
                audit.mOldValue = salesdebitmemoOld.mRemarks;
                audit.mNewValue = salesdebitmemo.mRemarks;
                auditcollection.Add(audit);
            }
            if (salesdebitmemo.mPost != salesdebitmemoOld.mPost)
            {
                audit = new Vellaza.Solrenex.BusinessEntities.Audit();
                LoadCommonData(ref audit, salesdebitmemo);
                audit.mField = "post";
                audit.mOldValue = salesdebitmemoOld.mPost.ToString();
                audit.mNewValue = salesdebitmemo.mPost.ToString();
                auditcollection.Add(audit);
            }

            return auditcollection;
        }

        /// <summary>
        /// Every entry from one call gets the same common data, because it is always taken from the
        /// new copy. Only the field label and the values differ between entries.
        /// </summary>
        private static void LoadCommonData(ref Vellaza.Solrenex.BusinessEntities.Audit audit, SalesDebitMemo salesdebitmemo)
        {
            audit.mUserId = salesdebitmemo.mUserId;
            audit.mUserFullName = salesdebitmemo.mUserFullName;
            audit.mTableId = (short)Tables.SalesDebitMemo;
            audit.mRowId = salesdebitmemo.mId;
            audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Actions.Edit;
        }
    }
}
