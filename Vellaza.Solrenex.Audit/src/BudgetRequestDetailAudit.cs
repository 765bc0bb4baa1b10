/*
 * Compares an updated budget request detail with its earlier copy and turns each differing field
 * into an Audit record. Audit checks ten fields in a fixed order. For each difference it creates a
 * new Audit, lets LoadCommonData stamp the user, table, row and Updated action, and then sets the
 * column name and the old and new values as text. Nothing is saved here, so storing the returned
 * collection is up to the caller of Audit. Both arguments must be non-null, because every check
 * reads members from both.
 */
using Vellaza.Solrenex.BusinessEntities;
using Vellaza.Solrenex.Dal;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class BudgetRequestDetailAudit
    {
        /// <summary>
        /// Returns one entry per changed field, ordered as the checks below run. When the two
        /// objects agree on all ten fields, the collection is empty rather than null. For example,
        /// if only mItemNo moves from 3 to 4, the result holds a single entry with field "item_no",
        /// old value "3" and new value "4".
        /// </summary>
        public static AuditCollection Audit(BudgetRequestDetail budgetrequestdetail,
                                                        BudgetRequestDetail budgetrequestdetailOld)
        {
            AuditCollection auditCollection = new AuditCollection();
            Audit audit = new Audit();

            if (budgetrequestdetail.mBudgetRequestId != budgetrequestdetailOld.mBudgetRequestId)
            {
                // Each change gets its own Audit object. It is filled first with the shared row
                // data from LoadCommonData and then with this field's name and values.
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                // The field is recorded under a snake_case column name, not the member name.
                audit.mField = "budget_request_id";
                audit.mOldValue = budgetrequestdetailOld.mBudgetRequestId.ToString();
                audit.mNewValue = budgetrequestdetail.mBudgetRequestId.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mProductId != budgetrequestdetailOld.mProductId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "product_id";
                audit.mOldValue = budgetrequestdetailOld.mProductId.ToString();
                audit.mNewValue = budgetrequestdetail.mProductId.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mItemNo != budgetrequestdetailOld.mItemNo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "item_no";
                audit.mOldValue = budgetrequestdetailOld.mItemNo.ToString();
                audit.mNewValue = budgetrequestdetail.mItemNo.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mRefNo != budgetrequestdetailOld.mRefNo)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "ref_no";
                // The null-conditional call and ?? write a null on either side as an empty string,
                // so a change to or from null is logged without throwing.
                audit.mOldValue = budgetrequestdetailOld.mRefNo?.ToString() ?? string.Empty;
                audit.mNewValue = budgetrequestdetail.mRefNo?.ToString() ?? string.Empty;
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mBudgetAllocation != budgetrequestdetailOld.mBudgetAllocation)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "budget_allocation";
                audit.mOldValue = budgetrequestdetailOld.mBudgetAllocation.ToString();
                audit.mNewValue = budgetrequestdetail.mBudgetAllocation.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mBudgetPeriod != budgetrequestdetailOld.mBudgetPeriod)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "budget_period";
                audit.mOldValue = budgetrequestdetailOld.mBudgetPeriod.ToString();
                audit.mNewValue = budgetrequestdetail.mBudgetPeriod.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mStartDate != budgetrequestdetailOld.mStartDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "start_date";
                audit.mOldValue = budgetrequestdetailOld.mStartDate.ToString();
                audit.mNewValue = budgetrequestdetail.mStartDate.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mEndDate != budgetrequestdetailOld.mEndDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "end_date";
                audit.mOldValue = budgetrequestdetailOld.mEndDate.ToString();
                audit.mNewValue = budgetrequestdetail.mEndDate.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mAmountRequested != budgetrequestdetailOld.mAmountRequested)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "amount_requested";
                audit.mOldValue = budgetrequestdetailOld.mAmountRequested.ToString();
                audit.mNewValue = budgetrequestdetail.mAmountRequested.ToString();
                auditCollection.Add(audit);
            }

            if (budgetrequestdetail.mDescription != budgetrequestdetailOld.mDescription)
            {
                audit = new Audit();
                LoadCommonData(ref audit, budgetrequestdetail);
                audit.mField = "description";
                // Description gets the same null handling as ref_no: a null on either side is
                // written as an empty string.
                audit.mOldValue = budgetrequestdetailOld.mDescription?.ToString() ?? string.Empty;
                audit.mNewValue = budgetrequestdetail.mDescription?.ToString() ?? string.Empty;
                auditCollection.Add(audit);
            }
            return auditCollection;
        }

        /// <summary>
        /// Stamps the data every entry shares. The user id and full name come from the new object,
        /// the table is budget_request_detail and the row is the detail's mId. The action is always
        /// Updated. Audit sets mField and the two values afterwards, so they are left alone here.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, BudgetRequestDetail budgetrequestdetail)
        {
            audit.mUserId = budgetrequestdetail.mUserId;
            audit.mUserFullName = budgetrequestdetail.mUserFullName;
            // Every entry from this class carries the same table id and row id, so entries for one
            // update differ only in mField and the values.
            audit.mTableId = (short)Tables.budget_request_detail;
            audit.mRowId = budgetrequestdetail.mId;
            audit.mActionId = (byte)ActionAudit.Updated;
        }
    }
}
