/*
 * Builds field-level audit entries for an issuance by comparing its new and old states on eight
 * fields: date, department, the rsm and issued-by references, issuance type, inventory flag,
 * remarks and post. For each difference, Audit creates a fresh record, stamps it through
 * LoadCommonData, and adds the column name with the old and new values as text. Remarks is the
 * only field whose values are null-coalesced instead of converted with ToString.
 */
using Vellaza.Solrenex.Dal;
using Vellaza.Solrenex.BusinessEntities;

namespace Vellaza.Solrenex.Audit
{
    using Audit = Vellaza.Solrenex.BusinessEntities.Audit;

    public class IssuanceAudit
    {
        /// <summary>
        /// Entries follow the order of the checks, and an issuance saved with no changes returns an
        /// empty collection. Example: moving an issuance to another department and editing its
        /// remarks gives two entries, department_id and then remarks.
        /// </summary>
        public static AuditCollection Audit(Issuance issuance, Issuance issuanceOld)
        {
            AuditCollection auditcollection = new AuditCollection();
            Audit audit = new Audit();

            if (issuance.mDate != issuanceOld.mDate)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                audit.mField = "date";
                audit.mOldValue = issuanceOld.mDate.ToString();
                audit.mNewValue = issuance.mDate.ToString();
                auditcollection.Add(audit);
            }

            if (issuance.mDepartmentId != issuanceOld.mDepartmentId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                audit.mField = "department_id";
                audit.mOldValue = issuanceOld.mDepartmentId.ToString();
                audit.mNewValue = issuance.mDepartmentId.ToString();
                auditcollection.Add(audit);
            }

            if (issuance.mRsmId != issuanceOld.mRsmId)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                // The entry uses the column name rsm_by_id for the mRsmId member.
                audit.mField = "rsm_by_id";
                audit.mOldValue = issuanceOld.mRsmId.ToString();
                audit.mNewValue = issuance.mRsmId.ToString();
                auditcollection.Add(audit);
            }

            if (issuance.mIssuedById != issuanceOld.mIssuedById)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                audit.mField = "issued_by_id";
                audit.mOldValue = issuanceOld.mIssuedById.ToString();
                audit.mNewValue = issuance.mIssuedById.ToString();
                auditcollection.Add(audit);
            }

            if (issuance.mIssuanceType != issuanceOld.mIssuanceType)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                audit.mField = "issuance_type";
                audit.mOldValue = issuanceOld.mIssuanceType.ToString();
                audit.mNewValue = issuance.mIssuanceType.ToString();
                auditcollection.Add(audit);
            }

            if (issuance.mIsInventory != issuanceOld.mIsInventory)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                audit.mField = "is_inventory";
                audit.mOldValue = issuanceOld.mIsInventory.ToString();
                audit.mNewValue = issuance.mIsInventory.ToString();
                auditcollection.Add(audit);
            }

            // A null remark on either side is logged as an empty string.
            if (issuance.mRemarks != issuanceOld.mRemarks)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                audit.mField = "remarks";
                // A null remark and an empty one compare unequal, so changing null to empty still
                // logs an entry whose old and new values are both empty.
                audit.mOldValue = issuanceOld.mRemarks ?? string.Empty;
                audit.mNewValue = issuance.mRemarks ?? string.Empty;
                auditcollection.Add(audit);
            }

            if (issuance.mPost != issuanceOld.mPost)
            {
                audit = new Audit();
                LoadCommonData(ref audit, issuance);
                audit.mField = "post";
                audit.mOldValue = issuanceOld.mPost.ToString();
                audit.mNewValue = issuance.mPost.ToString();
                auditcollection.Add(audit);
            }



            return auditcollection;
        }

        /// <summary>
        /// User and row id come from the new issuance. Every entry is tagged with the issuance
        /// table and the update action.
        /// </summary>
        private static void LoadCommonData(ref Audit audit, Issuance issuance)
        {
            audit.mUserId = issuance.mUserId;
            audit.mUserFullName = issuance.mUserFullName;
            audit.mTableId = (int)Tables.syBa_Issuance;
            audit.mRowId = issuance.mId;
            audit.mActionId = (int)AuditAction.Update;
        }
    }
}
