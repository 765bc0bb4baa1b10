/*
 * Compares an edited quotation with its earlier snapshot and returns one audit entry per changed
 * field. It checks product, preparer, checker, approver and post in that order. LoadCommonData
 * stamps each entry with the editing user, the quotation table, the row id and the update action.
 * The column name and the old and new text are set after that.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class QuotationAudit
    {
        /// <summary>
        /// Both snapshots must be non-null, since every field is read from each. Example: if
        /// checked_by_id goes from 3 to 7 and nothing else differs, the result holds one entry
        /// "checked_by_id" with old value "3" and new value "7".
        /// </summary>
        public static AuditCollection Audit(Quotation quotation, Quotation quotationOld)
        {
            AuditCollection AuditCollection = new AuditCollection();
			Audit Audit = new Audit();
			
			if (quotation.mProductId != quotationOld.mProductId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotation);
                Audit.mField = "product_id";
                Audit.mOldValue = quotationOld.mProductId.ToString();
                Audit.mNewValue = quotation.mProductId.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotation.mPreparedById != quotationOld.mPreparedById)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotation);
                Audit.mField = "prepared_by_id";
                Audit.mOldValue = quotationOld.mPreparedById.ToString();
                Audit.mNewValue = quotation.mPreparedById.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotation.mCheckedById != quotationOld.mCheckedById)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotation);
                Audit.mField = "checked_by_id";
                Audit.mOldValue = quotationOld.mCheckedById.ToString();
                Audit.mNewValue = quotation.mCheckedById.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotation.mApprovedById != quotationOld.mApprovedById)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotation);
                Audit.mField = "approved_by_id";
                Audit.mOldValue = quotationOld.mApprovedById.ToString();
                Audit.mNewValue = quotation.mApprovedById.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotation.mPost != quotationOld.mPost)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotation);
                Audit.mField = "post";
                Audit.mOldValue = quotationOld.mPost.ToString();
                Audit.mNewValue = quotation.mPost.ToString();
                AuditCollection.Add(Audit);
            }
			
			// Returns an empty collection when all five compared fields match.
			return AuditCollection;
        }

        /// <summary>
        /// Sets the shared data from the new snapshot. The table id points at the quotation table
        /// and the action is always an update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Quotation quotation)
        {
            audit.mUserId = quotation.mUserId;
            audit.mUserFullName = quotation.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Quotation;
			audit.mRowId = quotation.mId;
			audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Data.ActionType.kUpdate;
        }
    }
}
