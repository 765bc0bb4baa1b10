/*
 * Compares an edited quotation detail with its earlier snapshot and returns one audit entry per
 * changed field. It checks the parent quotation, supplier, price, percentage and award in that
 * order. LoadCommonData stamps each entry with the user, the quotation detail table, the row id
 * and the update action. The column name and the old and new text are then added.
 */
namespace Vellaza.Solrenex.Audit
{
    using Vellaza.Solrenex.BusinessEntities;

    public class QuotationDetailAudit
    {
        /// <summary>
        /// Both snapshots must be non-null. Old and new values are stored as the text from each
        /// value's ToString, so numbers follow that type's default formatting. Example: a price
        /// change from 100 to 120 yields one entry "price" with old value "100" and new value
        /// "120".
        /// </summary>
        public static AuditCollection Audit(QuotationDetail quotationdetail, QuotationDetail quotationdetailOld)
        {
            AuditCollection AuditCollection = new AuditCollection();
			Audit Audit = new Audit();
			
			// A change of quotation_id is recorded like any other field, under this detail's own
			// row id.
			if (quotationdetail.mQuotationId != quotationdetailOld.mQuotationId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotationdetail);
                Audit.mField = "quotation_id";
                Audit.mOldValue = quotationdetailOld.mQuotationId.ToString();
                Audit.mNewValue = quotationdetail.mQuotationId.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotationdetail.mSupplierId != quotationdetailOld.mSupplierId)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotationdetail);
                Audit.mField = "supplier_id";
                Audit.mOldValue = quotationdetailOld.mSupplierId.ToString();
                Audit.mNewValue = quotationdetail.mSupplierId.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotationdetail.mPrice != quotationdetailOld.mPrice)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotationdetail);
                Audit.mField = "price";
                Audit.mOldValue = quotationdetailOld.mPrice.ToString();
                Audit.mNewValue = quotationdetail.mPrice.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotationdetail.mPercentage != quotationdetailOld.mPercentage)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotationdetail);
                Audit.mField = "percentage";
                Audit.mOldValue = quotationdetailOld.mPercentage.ToString();
                Audit.mNewValue = quotationdetail.mPercentage.ToString();
                AuditCollection.Add(Audit);
            }
            if (quotationdetail.mAward != quotationdetailOld.mAward)
            {
                Audit = new Audit();
                LoadCommonData(ref Audit, quotationdetail);
                Audit.mField = "award";
                Audit.mOldValue = quotationdetailOld.mAward.ToString();
                Audit.mNewValue = quotationdetail.mAward.ToString();
                AuditCollection.Add(Audit);
            }
			
			// Returns an empty collection when none of the five fields differ.
			return AuditCollection;
        }

        /// <summary>
        /// Fills the shared fields from the new snapshot. The table id names the quotation detail
        /// table and the action is always an update.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, QuotationDetail quotationdetail)
        {
            audit.mUserId = quotationdetail.mUserId;
            audit.mUserFullName = quotationdetail.mUserFullName;
            audit.mTableId = (int)Tables.syBa_QuotationDetail;
			audit.mRowId = quotationdetail.mId;
			audit.mActionId = (byte)Vellaza.Solrenex.BusinessEntities.Data.ActionType.kUpdate;
        }
    }
}
