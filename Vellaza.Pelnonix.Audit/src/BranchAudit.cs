/*
 * Compares an edited branch record with its previous copy and returns one audit entry for each of
 * two fields, name and remarks, whose values differ. Each entry is created fresh and stamped by
 * LoadCommonData with user, table, row id and the Update action. It then gets its field key and
 * its old and new text.
 */
using System.Data.SqlClient;
using Vellaza.Pelnonix.BusinessEntities;

namespace Vellaza.Pelnonix.Audit
{
    /// <summary>
    ///  Class representing Audit for Branch
    /// </summary>
    public class BranchAudit
    {
        /// <summary>
        /// The edited record comes first and the stored one second, so swapping them swaps every
        /// old and new value. If neither field differs, the result is an empty collection, not
        /// null.
        /// </summary>
        public static AuditCollection Audit(BusinessEntities.Branch branch, BusinessEntities.Branch branchOld)
        {
            AuditCollection lcoAuditCollection = new AuditCollection();
            BusinessEntities.Audit lcoAudit = new BusinessEntities.Audit();
            // The name is read with ToString() on both sides with no null check, so a changed name
            // must be non-null in both records.
            if (branch.mName != branchOld.mName)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, branch);
                lcoAudit.mField = "name";
                lcoAudit.mOldValue = branchOld.mName.ToString();
                lcoAudit.mNewValue = branch.mName.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            if (branch.mRemarks != branchOld.mRemarks)
            {
                lcoAudit = new BusinessEntities.Audit();
                LoadCommonData(ref lcoAudit, branch);
                lcoAudit.mField = "remarks";
                // Remarks may be null: a null side is logged as null instead of being converted,
                // so remarks going from null to "x" logs old null and new "x".
                lcoAudit.mOldValue = branchOld.mRemarks == null ? null : branchOld.mRemarks.ToString();
                lcoAudit.mNewValue = branch.mRemarks == null ? null : branch.mRemarks.ToString();
                lcoAuditCollection.Add(lcoAudit);
            }
            return lcoAuditCollection;
        }
        /// <summary>
        /// Sets the values every branch entry shares, taking the user name and row id from the
        /// edited record. Because the parameter is ref, the writes reach the caller's variable
        /// whether Audit is a class or a struct.
        /// </summary>
        private static void LoadCommonData(ref BusinessEntities.Audit audit, BusinessEntities.Branch branch)
        {
            audit.mUserFullName = branch.mUserFullName;
            audit.mTableId = (int)BusinessEntities.Tables.qaQt_Branch;
            audit.mRowId = branch.mId;
            audit.mAction = (int)BusinessEntities.Enums.Action.Update;
        }
    }
}
